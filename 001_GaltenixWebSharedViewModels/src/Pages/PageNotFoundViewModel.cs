/*
 * Page-not-found model that fixes its ContentType to a single PageNotFound entry.
 */
using System.ComponentModel.DataAnnotations;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class PageNotFoundViewModel : ContentPageBaseViewModel
    {
        /// <summary>
        /// base() runs first, so the one-element array assigned here replaces whatever the base
        /// constructor set.
        /// </summary>
        public PageNotFoundViewModel() : base()
        {
            this.ContentType = new[] { "PageNotFound" };
        }
    }
}
