/*
 * Keeps page metadata for the head of the document in a container that raises OnStateChange after
 * each Set. MetadataState.FromPageViewModel copies the metadata-related fields of a page view
 * model into that shape.
 */
using System;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Services
{
    public class MetadataStateContainerService
    {
        public MetadataState ViewModel { get; set; }

        public event Action OnStateChange;

        public void Set(MetadataState viewModel)
        {
            ViewModel = viewModel;

            Notify();
        }

        private void Notify() => OnStateChange?.Invoke();
    }
    /// <summary>
    /// Mutable metadata for one page; every property may be null.
    /// </summary>
    public class MetadataState
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string ShareText { get; set; }
        public string ShareModalText { get; set; }
        public string Keywords { get; set; }
        public string Image { get; set; }
        public bool NoRobots { get; set; }
        public string Url { get; set; }
        public string SimpleAdress { get; set; }
        public string RedirectedUrl { get; set; }
        public string ExternalLinkUrl { get; set; }
        public string ExternalLinkTarget { get; set; }
        public string Canonical { get; set; }
        /// <summary>
        /// A null page gives an empty MetadataState with all strings null and NoRobots false.
        /// </summary>
        public static MetadataState FromPageViewModel(PageBaseViewModel model)
        {
            if (model == null)
            {
                return new MetadataState();
            }

            // Title falls back to the page name when MetaTitle is null or empty, so a page named
            // "News" without a meta title gets the title "News"; a missing ExcludeFromRobots
            // counts as false, and image and canonical addresses are taken from their Url values
            // when present.
            return new MetadataState
            {
                Title = string.IsNullOrEmpty(model.MetaTitle) ? model.Name : model.MetaTitle,
                Description = model.MetaDescription,
                ShareText = model.ShareText,
                ShareModalText = model.ShareModalText,
                Keywords = model.MetaKeywords,
                NoRobots = model.ExcludeFromRobots.GetValueOrDefault(),
                Image = model.MetaImage?.Url,
                Url = model.Url,
                SimpleAdress = model.SimpleAdress,
                RedirectedUrl = model.RedirectedUrl,
                ExternalLinkUrl = model.ExternalLinkUrl,
                ExternalLinkTarget = model.ExternalLinkTarget,
                Canonical = model.Canonical?.Url
            };
        }
    }
}
