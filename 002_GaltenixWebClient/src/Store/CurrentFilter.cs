/*
 * Carries filter choices: a rent range plus selected room counts, areas and apartment types, whose
 * lists stay null until assigned.
 */
using System.Collections.Generic;

namespace Galtenix.Web.Client.Store
{
    public class CurrentFilter
    {
        public int RentMin { get; set; }
        public int RentMax { get; set; }
        public List<int> Rooms { get; set; }
        public List<string> Areas { get; set; }
        public List<string> ApartmentTypes { get; set; }
    }
}
