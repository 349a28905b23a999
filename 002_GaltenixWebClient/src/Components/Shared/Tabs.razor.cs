/*
 * Hosts a set of Tab children and draws a clickable tab strip for them, above the content when
 * NavTop is true and below it otherwise. It cascades itself to its children. Each Tab registers
 * through AddPage during its own initialization and renders its content only when it is
 * ActivePage. Clicking an enabled tab sets ActivePage and raises OnTabChanged, and the re-render
 * that follows refreshes the strip and the pages.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace Galtenix.Web.Client.Components.Shared;
public class Tabs: ComponentBase
{
    [Parameter]
    public string? CssClass { get; set; }

    [Parameter]
    public bool NavTop { get; set; } = false;

    [Parameter]
    public RenderFragment? ChildContent { get; set; }

    [Parameter]
    public EventCallback<Tab> OnTabChanged { get; set; }

    public Tab ActivePage { get; set; }

    /// <summary>
    /// Holds the registered pages in the order their AddPage calls arrive, which is also the order
    /// of the tab strip.
    /// </summary>
    List<Tab> Pages = new List<Tab>();

    internal void AddPage(Tab tabPage)
    {
        Pages.Add(tabPage);

        // The first page becomes active by default, and a later page with Active set takes over;
        // with several Active pages the last one registered wins.
        if (Pages.Count == 1 || tabPage.Active)
        {
            ActivePage = tabPage;
        }

        // Pages register while the children initialize, after this component has started
        // rendering, so a new render is requested to draw the strip with the added page.
        StateHasChanged();
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<CascadingValue<Tabs>>(0);
        __builder.AddAttribute(1, "Value", this);
        __builder.AddAttribute(2, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(3, "div");
            content.AddAttribute(4, "class", CssClass);
            content.OpenElement(5, "div");
            content.AddAttribute(6, "class", "tabs");

            if (NavTop)
            {
                content.OpenElement(7, "div");
                content.AddAttribute(8, "class", "tab-container");
                content.OpenElement(9, "nav");
                content.OpenElement(10, "ul");
                foreach (Tab tabPage in Pages)
                {
                    content.OpenElement(11, "li");
                    content.AddAttribute(12, "class", "tab " + GetTabCSS(tabPage));
                    content.OpenElement(13, "a");
                    // The lambda captures this iteration's tabPage, so each tab activates its own
                    // page, and passing this as receiver makes Tabs re-render after the handler.
                    content.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActivatePage(tabPage)));
                    content.AddContent(15, tabPage.Text);
                    content.CloseElement();
                    content.CloseElement();
                }
                content.CloseElement();
                content.CloseElement();
                content.CloseElement();
            }

            content.OpenElement(16, "div");
            content.AddAttribute(17, "class", "tab-content");
            content.AddContent(18, ChildContent);
            content.CloseElement();

            if (!NavTop)
            {
                content.OpenElement(19, "div");
                content.AddAttribute(20, "class", "tab-container");
                content.OpenElement(21, "nav");
                content.OpenElement(22, "ul");
                foreach (Tab tabPage in Pages)
                {
                    content.OpenElement(23, "li");
                    content.AddAttribute(24, "class", "tab " + GetTabCSS(tabPage));
                    content.OpenElement(25, "a");
                    content.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ActivatePage(tabPage)));
                    content.AddContent(27, tabPage.Text);
                    content.CloseElement();
                    content.CloseElement();
                }
                content.CloseElement();
                content.CloseElement();
                content.CloseElement();
            }

            content.CloseElement();
            content.CloseElement();
        }));
        __builder.CloseComponent();
    }

    private string GetTabCSS(Tab page)
    {
        // Disabled wins over active, so a disabled page that is ActivePage is still styled as
        // disabled.
        if (!page.Enabled)
            return "tab-disabled";
        if (page != ActivePage)
            return string.Empty;
        return "tab-active";
    }

    private async Task ActivatePage(Tab page)
    {
        // Clicks on disabled tabs are ignored, and neither ActivePage nor the callback is touched.
        if (page.Enabled)
        {
            ActivePage = page;
            // The callback is awaited, so the click handler completes only after the change event has
            // finished.
            await OnTabChanged.InvokeAsync(page);
        }
    }
}
