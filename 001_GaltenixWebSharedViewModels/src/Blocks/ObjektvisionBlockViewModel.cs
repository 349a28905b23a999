/*
 * Holds the labels for a filterable map and list view, namely the filter heading, type filter,
 * all-types text, clear filter, show map and show list. It also holds markup messages for an empty
 * list and an empty result.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "ObjektvisionBlock")]
    public class ObjektvisionBlockViewModel : BlockBaseViewModel
    {
        public string FilterHeading { get; set; }
        public string TypeFilter { get; set; }
        public string AllTypes { get; set; }
        public string CleanFilter { get; set; }
        public string ShowMap { get; set; }
        public string ShowList { get; set; }
        public MarkupString EmptyListMessage { get; set; }
        public MarkupString EmptyResultMessage { get; set; }
    }
}
