/*
 * Meter change page model. It holds a title, pre-header and ingress, desktop and mobile quick-link
 * block areas, and a header plus raw-HTML body for each of the ongoing, planned and completed
 * sections. It also has a back link, three hide flags and two raw-HTML search place messages.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class MeterChangePageViewModel : PageBaseViewModel
    {
        public string Title { get; set; }
        public string PreHeader { get; set; }
        public string Ingress { get; set; }

        public IEnumerable<BlockBaseViewModel> QuickLinkArea { get; set; }
        public IEnumerable<BlockBaseViewModel> QuickLinkAreaMobile { get; set; }

        public string OngoingHeader { get; set; }
        /// <summary>
        /// MarkupString content renders as raw HTML without encoding, unlike the plain string
        /// Ingress.
        /// </summary>
        public MarkupString OngoingContentHtml { get; set; }

        public string PlannedHeader { get; set; }
        public MarkupString PlannedContentHtml { get; set; }
        public string CompletedHeader { get; set; }
        public MarkupString CompletedContentHtml { get; set; }
        public SimpleLinkItemViewModel BackLink { get; set; }
        public bool HideFjv { get; set; }
        public bool HideVa { get; set; }
        /// <summary>
        /// HideEl defaults to true while HideFjv and HideVa default to false, so a new instance
        /// hides only what HideEl controls.
        /// </summary>
        public bool HideEl { get; set; } = true;

        public MarkupString SearchPlaceOutsideText { get; set; }
        public MarkupString SearchPlaceNotFoundText { get; set; }
    }
}
