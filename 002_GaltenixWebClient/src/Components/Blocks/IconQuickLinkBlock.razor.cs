/*
 * Takes the quick link's title, link and icon from the full view model, or from the simple one
 * where that is null, and works out whether the link leaves the site. The markup calls IsExternal
 * on each render to choose a new tab or the same tab.
 */
using System;
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public partial class IconQuickLinkBlock : ComponentBase
    {
        [Parameter]
        public IconQuickLinkBlockViewModel ViewModel { get; set; }
        [Parameter]
        public IconQuickLinkViewModel SimpleViewModel { get; set; }
        [Parameter]
        public bool Small { get; set; }

        /// <summary>
        /// A value falls back to SimpleViewModel only when ViewModel or its value is null, so an
        /// empty string in ViewModel is kept.
        /// </summary>
        private string Title => ViewModel?.Title ?? SimpleViewModel?.Title;
        private string Link => ViewModel?.Link ?? SimpleViewModel?.Link;
        private string Icon => ViewModel?.Icon ?? SimpleViewModel?.Icon;
        [Inject] NavigationManager navManager { get; set; }

        public bool IsExternal()
        {
            var baseUrl = navManager.BaseUri.TrimEnd('/');
            bool isExternal = false;
            var trustedDomain = "galtenix.se";
            if (!string.IsNullOrEmpty(Link))
            {
                // Paths starting with a slash or tilde are internal. Strings that are not absolute
                // URIs, such as "page.html", fall through to the last branch and count as
                // external.
                if (Link.StartsWith("/") || Link.StartsWith("~"))
                {
                    isExternal = false;
                }
                else if (Uri.TryCreate(Link, UriKind.Absolute, out Uri uri))
                {
                    var linkHost = uri.Host;
                    var baseHost = new Uri(baseUrl).Host;

                    if (linkHost.Equals(trustedDomain, StringComparison.OrdinalIgnoreCase) || linkHost.EndsWith("." + trustedDomain, StringComparison.OrdinalIgnoreCase) || linkHost.Equals(baseHost, StringComparison.OrdinalIgnoreCase))
                    {
                        isExternal = false;
                    }
                    else
                    {
                        isExternal = true;
                    }
                }
                else
                {
                    isExternal = true;
                }
            }
            return isExternal;
        }
    }
}
