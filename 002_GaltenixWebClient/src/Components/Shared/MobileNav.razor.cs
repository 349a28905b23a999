/*
 * Renders the small-screen menu toggle and its panel from the parameters and the shared global
 * state. One private flag, menuIsOpen, sets the toggle's icon, classes and aria-expanded as well
 * as the panel's hidden attribute. ToggleMenu flips the flag and invokes the parent's CloseMenu
 * callback only when the menu opens. Section buttons clear the flag before invoking the parent's
 * navigation callback, and RenderLink draws every menu link as a NavLink whose click also clears
 * it. IsCompanyActive decides which set of top links is shown.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Shared;

/// <summary>
/// The menu of small screens: a toggle that opens a panel with the private/company switch, the
/// section's menu (children under their parent) and the top links. Opening it closes the search
/// field; following a link closes it again.
/// </summary>
public class MobileNav : ComponentBase
{
    [Inject]
    public GlobalStateContainerService State { get; set; }

    [Parameter]
    public IEnumerable<MenuLinkItemViewModel> MenuLinks { get; set; }

    [Parameter]
    public EventCallback NavigateToPrivateUrl { get; set; }

    [Parameter]
    public EventCallback NavigateToCompanyUrl { get; set; }

    [Parameter]
    public EventCallback CloseMenu { get; set; }

    /// <summary>
    /// The flag is the component's only own state; no parameter sets it, so it keeps its value
    /// across re-renders.
    /// </summary>
    private bool menuIsOpen;

    private async Task ToggleMenu()
    {
        menuIsOpen = !menuIsOpen;
        if (menuIsOpen)
        {
            // CloseMenu is invoked only when the menu opens, never when it closes.
            await CloseMenu.InvokeAsync();
        }
    }

    private async Task SwitchSection(EventCallback navigate)
    {
        // The flag is cleared first, so the re-render after this click shows the panel closed
        // whatever the callback does.
        menuIsOpen = false;
        await navigate.InvokeAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // State or its ViewModel may be null. Every read below goes through null-conditionals, so
        // the toggle and an empty panel still render without them.
        var state = State?.ViewModel;

        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "href", "#");
        builder.AddAttribute(2, "role", "button");
        builder.AddAttribute(3, "class", "menu" + (menuIsOpen ? " open" : string.Empty));
        builder.AddAttribute(4, "aria-expanded", menuIsOpen ? "true" : "false");
        builder.AddAttribute(5, "aria-label", "Meny");
        builder.AddEventPreventDefaultAttribute(6, "onclick", true);
        builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleMenu));
        builder.AddMarkupContent(8, menuIsOpen ? "<i class=\"icon-close\"></i>" : "<i class=\"icon-menu\"></i>");
        builder.OpenElement(9, "span");
        builder.AddContent(10, state?.MenuMobileText);
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(11, "nav");
        builder.AddAttribute(12, "class", "mobile-nav" + (menuIsOpen ? " open" : string.Empty));
        builder.AddAttribute(13, "aria-label", "Mobilmeny");
        // Blazor leaves out a boolean attribute whose value is false, so hidden is present only
        // while the menu is closed.
        builder.AddAttribute(14, "hidden", !menuIsOpen);

        // The switch needs both texts. The first null-conditional already proves state is non-null
        // when the second text is read.
        if (!string.IsNullOrEmpty(state?.CompanyButtonText) && !string.IsNullOrEmpty(state.PrivateButtonText))
        {
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "btn-group");
            builder.OpenElement(17, "a");
            builder.AddAttribute(18, "href", "#");
            builder.AddAttribute(19, "role", "button");
            // The private button is active when IsCompanyActive is false, so exactly one of the
            // two buttons carries the active class.
            builder.AddAttribute(20, "class", "btn" + (!state.IsCompanyActive ? " active" : string.Empty));
            builder.AddEventPreventDefaultAttribute(21, "onclick", true);
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SwitchSection(NavigateToPrivateUrl)));
            builder.AddContent(23, state.PrivateButtonText);
            builder.CloseElement();
            builder.OpenElement(24, "a");
            builder.AddAttribute(25, "href", "#");
            builder.AddAttribute(26, "role", "button");
            builder.AddAttribute(27, "class", "btn" + (state.IsCompanyActive ? " active" : string.Empty));
            builder.AddEventPreventDefaultAttribute(28, "onclick", true);
            builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SwitchSection(NavigateToCompanyUrl)));
            builder.AddContent(30, state.CompanyButtonText);
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(31, "ul");
        builder.AddAttribute(32, "class", "mobile-nav__menu");
        // A null MenuLinks still renders an empty ul.
        if (MenuLinks != null)
        {
            foreach (var link in MenuLinks)
            {
                builder.OpenElement(33, "li");
                builder.AddAttribute(34, "aria-current", link.Active ? "true" : "false");
                RenderLink(builder, 35, link.Url, link.PageName);
                // Children are nested only one level deep; each child is rendered as a plain link
                // without its own sub-list.
                if (link.HasChildren)
                {
                    builder.OpenElement(40, "ul");
                    builder.AddAttribute(41, "class", "mobile-nav__sub");
                    foreach (var child in link.Children)
                    {
                        builder.OpenElement(42, "li");
                        builder.AddAttribute(43, "aria-current", child.Active ? "true" : "false");
                        RenderLink(builder, 44, child.Url, child.PageName);
                        builder.CloseElement();
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
        }
        builder.CloseElement();

        // When IsCompanyActive is true the company links are used. When it is false, or state is
        // null, PrivateTopLinks is used (null when state is missing), and a null list skips the
        // ul.
        var topLinks = state?.IsCompanyActive == true ? state.CompanyTopLinks : state?.PrivateTopLinks;
        if (topLinks != null)
        {
            builder.OpenElement(50, "ul");
            builder.AddAttribute(51, "class", "mobile-nav__top-links");
            foreach (var link in topLinks)
            {
                builder.OpenElement(52, "li");
                RenderLink(builder, 53, link.Url, link.Name);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }

    /// <summary>
    /// Writes sequences sequence through sequence+4. Callers pass 35, 44 and 53, so the ranges
    /// 35–39, 44–48 and 53–57 stay clear of each other and of 40–43 and 50–52 used around them.
    /// </summary>
    private void RenderLink(RenderTreeBuilder builder, int sequence, string url, string text)
    {
        builder.OpenComponent<NavLink>(sequence);
        builder.AddAttribute(sequence + 1, "href", url);
        // The click only clears the flag; NavLink does the navigation itself, and the event's
        // re-render shows the panel closed.
        builder.AddAttribute(sequence + 2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => menuIsOpen = false));
        // Each call's lambda captures its own sequence and text, so every link gets the right
        // label.
        builder.AddAttribute(sequence + 3, "ChildContent", (RenderFragment)(content => content.AddContent(sequence + 4, text)));
        builder.CloseComponent();
    }
}
