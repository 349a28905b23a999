/*
 * Describes a campaign banner with desktop and mobile full-width images, a dark-image flag, title,
 * markup text, button text and link, a background colour and another image. It has no block base
 * class.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class CampaignJumbotronBlockViewModel
    {
        public ImageViewModel FullWidthImage { get; set; }
        public ImageViewModel FullWidthImageMobile { get; set; }

        /// <summary>
        /// Backs DarkImage, where a null assignment stores false, so reads never give null.
        /// </summary>
        public bool _DarkImage;
        public bool? DarkImage
        {
            get => _DarkImage;
            set {
                    if (value != null) _DarkImage = value.Value;else _DarkImage = false;
            }
        }

        public string Title { get; set; }

        public MarkupString Text { get; set; }
        public string ButtonText { get; set; }
        /// <summary>
        /// Unlike DarkImage, this flag keeps null as a value of its own.
        /// </summary>
        public bool? OpenInNewTab { get; set; }

        public string ButtonLink { get; set; }

        public string BackgroundColor { get; set; }
        public ImageViewModel IVImage { get; set; }
    }
}
