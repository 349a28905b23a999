/*
 * Runs a digital folder chapter page: after every render it scrolls the chapter strip to the
 * active chapter, and it supplies background and header colour classes with fallbacks.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages;

public class DigitalFolderChapterPageBase : PageComponentBase<DigitalFolderChapterPageViewModel>
{

    protected override Task OnInitializedAsync()
    {
        return base.OnInitializedAsync();
    }

    [Inject]
    private IJSRuntime JS { get; set; }

    /// <summary>
    /// Runs on every render, not just the first, so the active chapter stays scrolled into view
    /// after re-renders. It passes the strip element id and the active item's class to the
    /// scrolling function.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await JS.InvokeVoidAsync("elementscroll.scrollHorizontalToElement", "ChapterPuffs", "chapter-puff__active");

        await base.OnAfterRenderAsync(firstRender);
    }
    public string BgColor => GetBgColor();

    /// <summary>
    /// Falls back to "no-bg-color" when the model gives no chapter colour.
    /// </summary>
    protected string GetBgColor()
    {
        if (!string.IsNullOrEmpty(ViewModel.ChaptersBackgroundColor))
        {
            return ViewModel.ChaptersBackgroundColor;   
        }

        return "no-bg-color";
    }
    public string HeaderColor => GetHeaderColor();

    /// <summary>
    /// Falls back to "bg-gray" when the model gives no colour.
    /// </summary>
    protected string GetHeaderColor()
    {
        if (!string.IsNullOrEmpty(ViewModel.Color))
        {
            return ViewModel.Color;
        }

        return "bg-gray";
    }

}
