/*
 * RecycleItem ties an item's name and info to its sort type, sort places and name variants;
 * MySortingItem holds only a name set through its constructor.
 */
using System.Collections.Generic;

namespace Galtenix.Web.Shared.RecyclingGuide.Models
{
    public class RecycleItem
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Info { get; set; }
        public SortType SortAs { get; set; }
        public List<SortPlace> SortPlaces { get; set; }
        public List<string> Variants { get; set; }

    }

    public class MySortingItem
    {
        public string Name { get; set; }

        public MySortingItem(string name)
        {
            Name = name;
        }
    }
}
