/*
 * Teaser entry for a newspaper issue or chapter, holding an active flag, chapter and header texts,
 * a link URL, an image and its background color.
 */
using System.ComponentModel.DataAnnotations;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Shared.ViewModels.Newspaper
{
    public class NewspaperPuff
    {
        /// <summary>
        /// Non-nullable, so an entry whose flag was never set reads as inactive (false).
        /// </summary>
        public bool Active { get; set; }
        public string? Chapter { get; set; }
        public string? Header { get; set; }
        public string? LinkUrl { get; set; }
        public ImageViewModel? Image { get; set; }
        public string? ImageBackgroundColor { get; set; }
    }
}
