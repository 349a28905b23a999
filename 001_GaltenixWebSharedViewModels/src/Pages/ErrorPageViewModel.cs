/*
 * Error page model that carries an ErrorModel on top of the content page base.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class ErrorPageViewModel : ContentPageBaseViewModel
    {
		/// <summary>
		/// Sets the inherited ContentType to the single value "ErrorPage" when the object is
		/// constructed.
		/// </summary>
		public ErrorPageViewModel() 
        {
             ContentType = new[] { "ErrorPage" };

        }
       

        public ErrorModel ErrorModel { get; set; }
    }
}
