/*
 * Generic page base that adds nothing to PageComponentBase for any page model.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages;

public class ContentPageBase<T> : PageComponentBase<T> where T : PageBaseViewModel
{

}
