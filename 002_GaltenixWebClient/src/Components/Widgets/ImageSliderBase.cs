/*
 * Exposes the image list and two carousel setting strings for a derived slider component to
 * render. Both settings are derived from the Manual flag.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Widgets
{
    public class ImageSliderBase : ComponentBase
    {
        [Parameter]
        public IEnumerable<ImageViewModel> Images { get; set; } = default!;

        [Parameter]
        public bool Manual { get; set; }

        /// <summary>
        /// When Manual is false, Ride is "carousel" and Interval is "5000". When Manual is true,
        /// Ride is empty and Interval is "false". The two properties always switch together.
        /// </summary>
        protected string Ride
        {
            get
            {
                if (!Manual)
                {
                    return "carousel";
                }
                else
                {
                    return "";
                }
            }
        }

        protected string Interval
        {
            get
            {
                if (!Manual)
                {
                    return "5000";
                }
                else
                {
                    return "false";
                }
            }
        }
    }
}
