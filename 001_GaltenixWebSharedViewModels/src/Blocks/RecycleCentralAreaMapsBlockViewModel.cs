/*
 * Holds recycle central area map texts in two field-identical shapes, a block registered as
 * RecycleCentralAreaMapsBlock and a plain view model. Each carries a title, map texts for Returen
 * and Tveta, a show-containers text, and search texts for Returen, Tveta and general search.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "RecycleCentralAreaMapsBlock")]
    public class RecycleCentralAreaMapsBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public string MapReturenText { get; set; }
        public string MapTvetaText { get; set; }
        public string ShowContainersText { get; set; }
        public string SearchReturenText { get; set; }
        public string SearchTvetaText { get; set; }
        public string SearchText { get; set; }
    }

    /// <summary>
    /// Mirrors the block's fields without the block base class, so values copy across by name.
    /// </summary>
    public class RecycleCentralAreaMapsViewModel
    {
        public string Title { get; set; }
        public string MapReturenText { get; set; }
        public string MapTvetaText { get; set; }
        public string ShowContainersText { get; set; }
        public string SearchReturenText { get; set; }
        public string SearchTvetaText { get; set; }
        public string SearchText { get; set; }
    }
}
