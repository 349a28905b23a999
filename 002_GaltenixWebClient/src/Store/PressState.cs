/*
 * Adds one selected press release, its view URL and a loading flag to the shared news list state.
 */
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Store
{
    public record PressState : NewsPressState
    {
        public string PressReleaseViewUrl { get; set; }
        public PressReleaseViewModel PressRelease { get; set; }
        public bool LoadingPressRelease { get; set; }
        /// <summary>
        /// A constant, so it is shared by all instances and is not copied by record operations.
        /// </summary>
        public const int PageSize = 12;
        public int NewsCount { get; set; }
    }
}
