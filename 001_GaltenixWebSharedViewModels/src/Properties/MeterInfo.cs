/*
 * Meter display data: icon, name, header, pre-header and status strings, a markup description, and
 * a list of info pairs.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class MeterInfo
    {
        public string Icon { get; set; }
        public string Name { get; set; }
        public string Header { get; set; }
        public MarkupString Description { get; set; }
        public string PreHeader { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// A list of pairs rather than a dictionary, so the order is kept and keys may repeat.
        /// </summary>
        public List<KeyValuePair<string,string>> Info { get; set; }
    }
}
