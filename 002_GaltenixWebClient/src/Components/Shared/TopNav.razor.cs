/*
 * Renders the top navigation bar from the global state, choosing between the company and the
 * private set of links by IsCompanyActive. Each set lists its page links and ends with a
 * become-customer link styled as a button. While ViewModel is null the bar renders as an empty
 * list.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Components.Shared;
public class TopNav : ComponentBase
{
    [Parameter]
    public GlobalState ViewModel { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "nav");
        __builder.AddAttribute(1, "class", "top-nav");
        __builder.AddAttribute(2, "role", "navigation");
        __builder.AddAttribute(3, "aria-label", "Toppnavigering");
        __builder.OpenElement(4, "ul");
        __builder.AddAttribute(5, "class", "d-xl-flex align-items-center justify-content-end");

        // A null ViewModel leaves the ul empty rather than failing, so the nav shell is still
        // rendered.
        if (ViewModel != null)
        {
            // The two branches share their markup and differ only in the source of links and their
            // sequence numbers, so a change to one usually needs the same change in the other.
            if (ViewModel.IsCompanyActive)
            {
                foreach (var pageItem in ViewModel.CompanyTopLinks)
                {
                    __builder.OpenElement(6, "li");
                    __builder.OpenComponent<NavLink>(7);
                    __builder.AddAttribute(8, "href", pageItem.Url);
                    // Each item's text reaches NavLink as ChildContent, and the lambda captures
                    // this iteration's pageItem.
                    __builder.AddAttribute(9, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(10, pageItem.Name)));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }

                __builder.OpenElement(11, "li");
                __builder.OpenComponent<NavLink>(12);
                // CompanyBecomeCustomerLink is read without a null check, so the state must supply
                // it whenever IsCompanyActive is true.
                __builder.AddAttribute(13, "href", ViewModel.CompanyBecomeCustomerLink.Url);
                __builder.AddAttribute(14, "class", "btn btn-customer");
                __builder.AddAttribute(15, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(16, ViewModel.CompanyBecomeCustomerLink.Name)));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            else
            {
                foreach (var pageItem in ViewModel.PrivateTopLinks)
                {
                    __builder.OpenElement(17, "li");
                    __builder.OpenComponent<NavLink>(18);
                    __builder.AddAttribute(19, "href", pageItem.Url);
                    __builder.AddAttribute(20, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(21, pageItem.Name)));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }

                __builder.OpenElement(22, "li");
                __builder.OpenComponent<NavLink>(23);
                // Likewise, BecomeCustomerLink must be set whenever the private branch is
                // rendered.
                __builder.AddAttribute(24, "href", ViewModel.BecomeCustomerLink.Url);
                __builder.AddAttribute(25, "class", "btn btn-customer");
                __builder.AddAttribute(26, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(27, ViewModel.BecomeCustomerLink.Name)));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
        }

        __builder.CloseElement();
        __builder.CloseElement();
    }
}
