/*
 * Renders numbered page links, previous and next links and an optional extra link, and keeps the
 * selected page in CurrentPage. Every click goes through PageClick, which stores the new page,
 * reports it through PageChanged, re-renders and then scrolls through JavaScript. The three class
 * properties compare CurrentPage with TotalPages to hide the previous or next link at the ends and
 * to show the extra link only on the last page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace Galtenix.Web.Client.Components.Widgets;

public class PagingComponent : ComponentBase
{
    [Parameter]
    public string ButtonText { get; set; }

    [Parameter]
    public string ButtonUrl { get; set; }

    [Parameter]
    public int TotalPages { get; set; }

    [Parameter]
    public EventCallback<int> PageChanged { get; set; }

    /// <summary>
    /// Starts at page 1 and lives only inside this component; the parent hears about clicks through
    /// PageChanged.
    /// </summary>
    private int CurrentPage = 1;

    private string PreviousBtnClass
    {
        get
        {
            if (CurrentPage > 1)
                return "";
            return "hidden";
        }
    }
    private string NextBtnClass
    {
        get
        {
            if (CurrentPage < TotalPages)
                return "";
            return "hidden";
        }
    }
    private string MoreBtnClass
    {
        get
        {
            // The extra link stays hidden with d-none until CurrentPage reaches TotalPages. With
            // TotalPages 3 it shows on page 3 only, and with TotalPages 0 it shows from the start.
            if (CurrentPage < TotalPages)
                return "d-none";
            return "";
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // If TotalPages shrinks below the stored page, for example from 5 to 3 while on page 4,
        // the page falls back to 1 during rendering and PageChanged is not raised.
        if (CurrentPage > TotalPages)
        {
            CurrentPage = 1;
        }
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", "pagingcomponent row text-sm");
        __builder.OpenElement(2, "div");
        __builder.AddAttribute(3, "class", "col-6 col-md-2  order-2  order-md-1 ");
        __builder.OpenElement(4, "a");
        __builder.AddAttribute(5, "class", "previous " + PreviousBtnClass);
        __builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PageClick(CurrentPage - 1)));
        __builder.AddMarkupContent(7, "Föregående");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(8, "\n    ");
        __builder.OpenElement(9, "ul");
        __builder.AddAttribute(10, "class", "col-12 col-md-8 order-1  order-md-2 btn-group-paging");
        for (int i = 1; i <= TotalPages; i++)
        {
            string text = "pagingcomponent__item";
            // The item just before the current page gets the sibling modifier and the current one
            // gets the active modifier. On page 3, item 2 is the sibling and item 3 is active.
            if (i + 1 == CurrentPage)
            {
                text += " pagingcomponent__item--active-sibling";
            }
            else if (i == CurrentPage)
            {
                text += " pagingcomponent__item--active";
            }

            // Each handler needs its own copy, because a lambda would otherwise capture the shared
            // loop variable, which is TotalPages + 1 once the loop ends.
            var index = i; // https://stackoverflow.com/a/30464630

            __builder.OpenElement(11, "li");
            __builder.AddAttribute(12, "class", text);
            __builder.OpenElement(13, "a");
            __builder.AddAttribute(14, "class", index == CurrentPage ? "btn" : "btn-secondary");
            __builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PageClick(index)));
            __builder.AddContent(16, index);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(17, "\n\n    ");
        __builder.OpenElement(18, "div");
        __builder.AddAttribute(19, "class", "col-6 col-md-2 order-3 text-right");
        __builder.OpenElement(20, "a");
        __builder.AddAttribute(21, "class", "next " + NextBtnClass);
        __builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => PageClick(CurrentPage + 1)));
        __builder.AddMarkupContent(23, "Nästa");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
        // The extra link is rendered only when both its text and its URL are non-empty, and it
        // opens the URL in a new tab.
        if (!string.IsNullOrEmpty(ButtonText) && !string.IsNullOrEmpty(ButtonUrl))
        {
            __builder.OpenElement(24, "p");
            __builder.AddAttribute(25, "class", "pt-5 text-center " + MoreBtnClass);
            __builder.OpenElement(26, "a");
            __builder.AddAttribute(27, "class", "btn loadmore");
            __builder.AddAttribute(28, "href", ButtonUrl);
            __builder.AddAttribute(29, "target", "_blank");
            __builder.AddContent(30, ButtonText);
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    private async Task PageClick(int i)
    {
        CurrentPage = i;
        // The parent's callback finishes before this component re-renders, and scrolling waits
        // until both are done.
        await PageChanged.InvokeAsync(CurrentPage);
        StateHasChanged();
        await ScrollToTop();
    }

    [Inject]
    private IJSRuntime JsRuntime { get; set; }

    private async Task ScrollToTop()
    {
        await JsRuntime.InvokeVoidAsync("elementscroll.overIdScroll", "ScrollTo", 150);
    }
}
