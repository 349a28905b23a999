/*
 * Chapter entry of a digital folder, holding an active flag and an optional icon, header, link
 * URL, color and puff image.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Shared.ViewModels.DigitalFolder
{
    public class DigitalFolderChapter
    {
        /// <summary>
        /// Non-nullable, so a chapter whose flag was never set reads as inactive (false).
        /// </summary>
        public bool Active { get; set; }
        public string? Icon { get; set; }
        public string? Header { get; set; }
        public string? LinkUrl { get; set; }
        public string? Color { get; set; }
        public ImageViewModel? PuffImage{ get; set; }
    }
}
