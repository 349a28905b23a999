/*
 * Page component for sub pages, typed to SubPageViewModel, adding nothing to the generic base.
 */
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class SubPageBase : PageComponentBase<SubPageViewModel>
    {
    }
}
