/*
 * Page component for tab pages, typed to TabPageViewModel, adding nothing to the generic base.
 */
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class TabPageBase : PageComponentBase<TabPageViewModel>
    {
    }
}
