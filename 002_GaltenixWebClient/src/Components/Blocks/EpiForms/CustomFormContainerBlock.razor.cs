/*
 * Wraps a form served from EpiCdn in an iframe whose id is built from BlockId, then calls a
 * JavaScript function to resize that iframe after each render.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks.EpiForms
{
    public class CustomFormContainerBlock : ComponentBase
    {
        [Inject]
        private IJSRuntime jsRuntime { get; set; }

        [Parameter]
        public CustomFormContainerBlockViewModel ViewModel { get; set; } = null!;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "epiformblock");

            // Without both BlockId and EpiCdn, only the empty wrapper div is rendered.
            if (ViewModel?.BlockId != null && !string.IsNullOrEmpty(ViewModel.EpiCdn))
            {
                builder.OpenElement(2, "iframe");
                builder.AddAttribute(3, "id", $"form__{ViewModel.BlockId}");
                builder.AddAttribute(4, "frameborder", "0");
                builder.AddAttribute(5, "scrolling", "no");
                // EpiCdn is joined without a separator, so it needs a trailing slash: "/cms/" with
                // BlockId 42 gives "/cms/Form/GetForm?id=42".
                builder.AddAttribute(6, "src", $"{ViewModel.EpiCdn}Form/GetForm?id={ViewModel.BlockId}");
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Runs after every render, not only the first; the id must match the one built in
            // BuildRenderTree for the script to find the iframe.
            await jsRuntime.InvokeVoidAsync("iframe.resizeIframe", $"form__{ViewModel.BlockId}");
        }

    }
}
