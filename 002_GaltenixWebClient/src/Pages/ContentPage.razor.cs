/*
 * Wraps its child content in a main element inside a div, and when a view model is set adds the
 * header and three content areas after that content.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Components.Blocks;

namespace Galtenix.Web.Client.Pages;

public class ContentPage : ComponentBase
{
    [Parameter]
    public ContentPageBaseViewModel ViewModel { get; set; }

    [Parameter]
    public RenderFragment ChildContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class");
        builder.OpenElement(2, "main");
        // ChildContent is rendered first and regardless of the view model, so it still appears
        // when ViewModel is null.
        builder.AddContent(3, ChildContent);
        if (ViewModel is not null)
        {
            // The cast throws InvalidCastException unless ViewModel is a
            // LowerContentsPageBaseViewModel.
            var lowerViewModel = (LowerContentsPageBaseViewModel)ViewModel;
            builder.OpenElement(4, "h1");
            // Header is cast to MarkupString, so it is inserted as HTML without encoding.
            builder.AddContent(5, (MarkupString)ViewModel.Header);
            builder.CloseElement();
            builder.AddMarkupContent(6, "\n            ");
            // The three areas always render in this order: MainContentArea, then
            // LowerContentArea1, then LowerContentArea2.
            builder.OpenComponent<ContentArea>(7);
            builder.AddAttribute(8, "Model", lowerViewModel.MainContentArea);
            builder.CloseComponent();
            builder.AddMarkupContent(9, "\n            ");
            builder.OpenComponent<ContentArea>(10);
            builder.AddAttribute(11, "Model", lowerViewModel.LowerContentArea1);
            builder.CloseComponent();
            builder.AddMarkupContent(12, "\n            ");
            builder.OpenComponent<ContentArea>(13);
            builder.AddAttribute(14, "Model", lowerViewModel.LowerContentArea2);
            builder.CloseComponent();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}
