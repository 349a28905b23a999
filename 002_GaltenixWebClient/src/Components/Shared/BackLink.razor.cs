/*
 * Renders a single back link, made of an arrow icon and TabLink's page name, inside tab navigation
 * bar markup that is hidden when printing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Shared;

public class BackLink : ComponentBase
{
    [Parameter]
    public SimpleLinkItemViewModel TabLink { get; set; }

    /// <summary>
    /// TabLink must be set, because its Url and PageName are read without a null check. Eight
    /// elements are opened in nested order and closed by the run at the end, so adding or removing
    /// a wrapper means changing that run too. PageName is added as text and so is encoded, unlike
    /// the raw icon markup.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "tab-nav-holder d-print-none");
        builder.AddAttribute(2, "id", "tabnav");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "bg-gray tab-nav");

        builder.OpenElement(5, "nav");
        builder.AddAttribute(6, "class", "container-xxl tab-nav-container");

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "list-holder");

        builder.OpenElement(9, "ul");
        builder.AddAttribute(10, "class", "row");

        builder.OpenElement(11, "li");
        builder.AddAttribute(12, "class", "col back-link ");

        builder.OpenElement(13, "a");
        builder.AddAttribute(14, "class", "arrow-link");
        builder.AddAttribute(15, "href", TabLink.Url);

        builder.OpenElement(16, "span");
        builder.AddAttribute(17, "class", "arrow-link__text");
        builder.AddMarkupContent(18, "<span class=\"icon-arrow-dash-left\"></span>");
        builder.AddContent(19, TabLink.PageName);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
