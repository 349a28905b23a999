/*
 * Chooses the CSS grid classes for a block from its display option and view model type. A known
 * option is taken from the scrollable table when mobileScrollable is set and the option is listed
 * there, and from the standard table otherwise. A missing or unknown option falls back to a
 * per-type class, then to defaultClass.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Helpers
{
    public static class DisplayOptionHelper
    {
        private static readonly Dictionary<string, string> DisplayOptions = new Dictionary<string, string>()
        {
            { "displaymode-full", "col-12 col-fullwidth" },
            { "displaymode-half", "col-12 col-md-6" },
            { "displaymode-one-third", "col-12 col-md-6 col-lg-4" },
            { "displaymode-two-thirds", "col-12 col-md-6 col-lg-8" },
            { "displaymode-one-quarter", "col-12 col-md-6 col-lg-3" },
            { "displaymode-three-quarters", "col-12 col-md-6 col-lg-9" },
            { "displaymode-half-half-mobile", "col-6" },
            { "displaymode-one-third-half-mobile", "col-6 col-lg-4" },
            { "displaymode-one-quarter-half-mobile", "col-6 col-lg-3" },
            { "displaymode-five-twelfths", "col-12 col-md-5 col-md-offset-right-1" }
        };

        /// <summary>
        /// Used only when mobileScrollable is true. The half-mobile and five-twelfths options are
        /// absent here, so they fall through to DisplayOptions.
        /// </summary>
        private static readonly Dictionary<string, string> DisplayOptionsScrollable = new Dictionary<string, string>()
        {
            { "displaymode-full", "col-12 col-fullwidth" },
            { "displaymode-half", "col-6" },
            { "displaymode-one-third", "col-4" },
            { "displaymode-two-thirds", "col-8" },
            { "displaymode-one-quarter", "col-3" },
            { "displaymode-three-quarters", "col-9" }
        };

        public static string GetClassFromDisplayOption(string displayOption, Type contentType, bool mobileScrollable, string defaultClass)
        {
            // A null type returns defaultClass even when a display option is set.
            if (contentType == null)
            {
                return defaultClass;
            }

            if (!string.IsNullOrEmpty(displayOption))
            {
                string appendClass = string.Empty;

                if (contentType == typeof(LinkBlockViewModel))
                {
                    appendClass = "link-block-col";
                }

                if (contentType == typeof(ImagePuffBlockViewModel))
                {
                    appendClass = "image-puff-col";
                }

                string cssClass;

                // Example: displaymode-half-half-mobile with mobileScrollable true is not in the
                // scrollable table, so the standard table gives col-6 followed by a space.
                if (mobileScrollable)
                {
                    if (DisplayOptionsScrollable.TryGetValue(displayOption, out cssClass))
                    {
                        // appendClass is joined with a space even when empty, so results for types
                        // other than link and image puff blocks end in a trailing space.
                        return cssClass + " " + appendClass;
                    }
                }

                if (DisplayOptions.TryGetValue(displayOption, out cssClass))
                {
                    return cssClass + " " + appendClass;
                }
            }

            // Reached when there is no option or an unrecognised one. For link and image puff
            // blocks, these defaults already include the same column marker that appendClass would
            // add.
            if (contentType == typeof(JobListBlockViewModel))
            {
                return "col-12 col-lg-8 col-md-offset-right-1";
            }

            if (contentType == typeof(ImagePuffBlockViewModel))
            {
                return "col-12 col-md-6 col-lg-4 image-puff-col";
            }

            if (contentType == typeof(LinkBlockViewModel))
            {
                return "col-6 col-lg-4 link-block-col";
            }

            if (contentType == typeof(ContactBlockViewModel))
            {
                return "col-12 col-md-6 col-lg-3 contact-block-col";
            }

            if (contentType == typeof(KundoBlockViewModel) || contentType == typeof(CustomerServiceInfoBlockViewModel))
            {
                return "u-md-sizeFull";
            }

            return defaultClass;
        }
    }
}
