/*
 * Describes a neighborhood search block with a title, a markup body and no-hit text, and a link,
 * an address and markup text for each of the west, south and east regions.
 */
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class NeighborhoodSearchBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public MarkupString MainBody { get; set; }
        public MarkupString NoHitText { get; set; }
        public string WestLink { get; set; }
        public string WestAddress { get; set; }
        public MarkupString WestText { get; set; }
        public string SouthLink { get; set; }
        public string SouthAddress { get; set; }
        /// <summary>
        /// Only the south region has a second link and address pair.
        /// </summary>
        public string SouthLink2 { get; set; }
        public string SouthAddress2 { get; set; }
        public MarkupString SouthText { get; set; }
        public string EastLink { get; set; }
        public string EastAddress { get; set; }
        public MarkupString EastText { get; set; }
    }
}
