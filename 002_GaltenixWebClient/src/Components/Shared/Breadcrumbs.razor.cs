/*
 * Renders a breadcrumb trail from either explicit links or the breadcrumbs in the shared page
 * state. When BreadCrumbLinks is given, it wins and is drawn as plain links. Otherwise ViewModel
 * supplies the items, copied from State on initialization and again on every state change. The
 * active item is marked as the current page, and DynamicNode is appended after it. The component
 * subscribes to State in OnInitializedAsync and unsubscribes in Dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using System.Collections.Generic;
using System.Threading.Tasks;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Shared;

public class Breadcrumbs : ComponentBase, IDisposable
{
    [Parameter]
    public IEnumerable<SimpleLinkItemViewModel> BreadCrumbLinks { get; set; }

    [Parameter]
    public string DynamicNode { get; set; }

    [Parameter]
    public string Class { get; set; }

    [Inject]
    public StateContainerService State { get; set; }

    /// <summary>
    /// Cached copy of State.ViewModel.Breadcrumbs, refreshed only in OnInitializedAsync and
    /// OnStateChange.
    /// </summary>
    public IEnumerable<SimpleLinkItemViewModel> ViewModel { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // With neither source set, nothing renders. Past this check, the else branch below can
        // rely on ViewModel being non-null.
        if (ViewModel == null && BreadCrumbLinks == null)
        {
            return;
        }

        builder.OpenElement(0, "nav");
        builder.AddAttribute(1, "aria-label", "breadcrumb");
        builder.AddAttribute(2, "class", "d-print-none");

        builder.OpenElement(3, "ol");
        // A null Class leaves a trailing space after 'breadcrumb'.
        builder.AddAttribute(4, "class", "breadcrumb " + Class);

        if (BreadCrumbLinks != null)
        {
            // Explicit links carry no active state and DynamicNode is ignored, so every item,
            // including the last, renders as a NavLink.
            foreach (var crumb in BreadCrumbLinks)
            {
                builder.OpenElement(5, "li");
                builder.AddAttribute(6, "class", "breadcrumb-item");
                builder.OpenComponent<NavLink>(7);
                builder.AddAttribute(8, "href", crumb.Url);
                builder.AddAttribute(9, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(10, crumb.PageName)));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
        else
        {
            foreach (var crumb in ViewModel)
            {
                // The active crumb renders as plain text with aria-current instead of as a link.
                if (crumb.Active)
                {
                    builder.OpenElement(11, "li");
                    builder.AddAttribute(12, "class", "breadcrumb-item active");
                    builder.AddAttribute(13, "aria-current", "page");
                    builder.AddContent(14, crumb.PageName);
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(15, "li");
                    builder.AddAttribute(16, "class", "breadcrumb-item");
                    builder.OpenComponent<NavLink>(17);
                    builder.AddAttribute(18, "href", crumb.Url);
                    builder.AddAttribute(19, "ChildContent", (RenderFragment)(linkBuilder => linkBuilder.AddContent(20, crumb.PageName)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
            }

            // A non-empty DynamicNode adds a final active, unlinked item after the crumbs from
            // state.
            if (!string.IsNullOrEmpty(DynamicNode))
            {
                builder.OpenElement(21, "li");
                builder.AddAttribute(22, "class", "breadcrumb-item active");
                builder.AddAttribute(23, "aria-current", "page");
                builder.AddContent(24, DynamicNode);
                builder.CloseElement();
            }
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        State.OnStateChange += OnStateChange;
        ViewModel = State?.ViewModel?.Breadcrumbs;
    }

    /// <summary>
    /// Re-reads the breadcrumbs and schedules a re-render through InvokeAsync so that it runs on
    /// the renderer's dispatcher; the returned task is not awaited.
    /// </summary>
    protected void OnStateChange()
    {
        ViewModel = State?.ViewModel?.Breadcrumbs;
        InvokeAsync(StateHasChanged);
    }

    public void Dispose()
    {
        State.OnStateChange -= OnStateChange;
    }
}
