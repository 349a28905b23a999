/*
 * Renders the page head tags from the shared metadata state and redraws them whenever that state
 * reports a change. BuildRenderTree reads MetaState.ViewModel on every render. The subscription
 * made in OnInitialized, and removed in Dispose, is what brings new page metadata into the head.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Components;

public class HeadComponent : LayoutComponentBase, IDisposable
{
    [Inject]
    private MetadataStateContainerService MetaState { get; set; }

    /// <summary>
    /// Null when the state holds nothing or an object of another type, and BuildRenderTree then
    /// renders nothing at all.
    /// </summary>
    private MetadataState MetaViewModel
    {
        get
        {
            return MetaState.ViewModel as MetadataState;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (MetaViewModel == null)
        {
            return;
        }

        builder.OpenElement(0, "title");
        builder.AddContent(1, MetaViewModel.Title);
        builder.CloseElement();

        // Only the canonical link and og:image depend on their values being set. The other tags
        // are always written, even with empty content.
        if (!string.IsNullOrWhiteSpace(MetaViewModel.Canonical))
        {
            builder.OpenElement(2, "link");
            builder.AddAttribute(3, "rel", "canonical");
            builder.AddAttribute(4, "href", MetaViewModel.Canonical);
            builder.CloseElement();
        }

        builder.OpenElement(5, "meta");
        builder.AddAttribute(6, "name", "description");
        builder.AddAttribute(7, "content", MetaViewModel.Description);
        builder.CloseElement();

        if (MetaViewModel.NoRobots)
        {
            builder.AddMarkupContent(8, "<meta name=\"ROBOTS\" content=\"NOINDEX\">");
        }

        builder.OpenElement(9, "meta");
        builder.AddAttribute(10, "name", "keywords");
        builder.AddAttribute(11, "content", MetaViewModel.Keywords);
        builder.CloseElement();

        builder.OpenElement(12, "meta");
        builder.AddAttribute(13, "property", "og:title");
        builder.AddAttribute(14, "content", MetaViewModel.Title);
        builder.CloseElement();

        // Fixed markup, emitted raw with its surrounding whitespace rather than built as an
        // element.
        builder.AddMarkupContent(15, "\n    <meta property=\"og:type\" content=\"Website\">\n    ");

        builder.OpenElement(16, "meta");
        builder.AddAttribute(17, "property", "og:description");
        builder.AddAttribute(18, "content", MetaViewModel.Description);
        builder.CloseElement();

        if (MetaViewModel.Image != null)
        {
            builder.OpenElement(19, "meta");
            builder.AddAttribute(20, "property", "og:image");
            builder.AddAttribute(21, "content", MetaViewModel.Image);
            builder.CloseElement();
        }
    }

    protected override void OnInitialized()
    {
        MetaState.OnStateChange += StateChanged;
        base.OnInitialized();
    }

    /// <summary>
    /// Routes the re-render through InvokeAsync so that it runs on the renderer's dispatcher,
    /// whatever thread raises the event.
    /// </summary>
    private async void StateChanged()
    {
        await InvokeAsync(StateHasChanged);
    }

    public void Dispose()
    {
        MetaState.OnStateChange -= StateChanged;
    }
}
