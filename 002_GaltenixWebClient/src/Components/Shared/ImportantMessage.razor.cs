/*
 * Fetches the important-message view model from the content API during initialization and renders
 * it as a banner, or renders nothing. The fetch runs only when
 * InfrastructureExtensions.WasmRequest() returns true; otherwise ViewModel stays null. Rendering
 * needs one of two show flags to be set, and it adds the optional parts (the non-empty system
 * fields as a list, a timestamp and a link) only when their values are present.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Shared;

/// <summary>
/// Shows the site-wide important message above the header when the content API has one to show:
/// its heading, text, the affected systems and a link.
/// </summary>
public class ImportantMessage : ComponentBase
{
    [Inject]
    private IContentApiService ContentApiService { get; set; }

    private ImportantMessageViewModel ViewModel { get; set; }

    protected override async Task OnInitializedAsync()
    {
        if (InfrastructureExtensions.WasmRequest())
        {
            // The null-conditional on Model means a null response leaves ViewModel null, so the
            // banner stays hidden.
            ViewModel = (await ContentApiService.GetImportantMessage())?.Model;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Either flag is enough: ShowImportantNoticeBlock false with
        // ShowManualImportantNoticeBlock true still renders the banner.
        if (ViewModel == null || !(ViewModel.ShowImportantNoticeBlock || ViewModel.ShowManualImportantNoticeBlock))
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "container-xxl important-message d-print-none");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "col-12");
        builder.AddMarkupContent(6, "<i class=\"icon-warning-small\"></i> ");
        builder.OpenElement(7, "b");
        builder.AddContent(8, ViewModel.Heading);
        builder.CloseElement();
        builder.OpenElement(9, "span");
        builder.AddContent(10, " " + ViewModel.Text);
        builder.CloseElement();
        // The four fields keep their order and empty or null ones are dropped; for example "A",
        // "", null, "D" gives the list "A", "D", and four empty fields emit no ul.
        var systems = new[] { ViewModel.ErrorSysOne, ViewModel.ErrorSysTwo, ViewModel.ErrorSysThree, ViewModel.ErrorSysFour }
            .Where(x => !string.IsNullOrEmpty(x)).ToList();
        if (systems.Any())
        {
            builder.OpenElement(11, "ul");
            builder.AddAttribute(12, "class", "important-message__systems");
            foreach (var system in systems)
            {
                // Every item written by the loop shares sequence numbers 13 and 14 because they
                // come from the same place in the code.
                builder.OpenElement(13, "li");
                builder.AddContent(14, system);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        if (!string.IsNullOrEmpty(ViewModel.TimeStamp))
        {
            builder.OpenElement(15, "span");
            builder.AddAttribute(16, "class", "text-sm");
            builder.AddContent(17, ViewModel.TimeStamp);
            builder.CloseElement();
        }
        // Only LinkUrl is checked, so a set URL with empty LinkText gives an anchor with no text.
        if (!string.IsNullOrEmpty(ViewModel.LinkUrl))
        {
            builder.OpenElement(18, "a");
            builder.AddAttribute(19, "href", ViewModel.LinkUrl);
            builder.AddContent(20, ViewModel.LinkText);
            builder.CloseElement();
        }
        // Closes the col, row and container divs opened at the start, innermost first.
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }
}
