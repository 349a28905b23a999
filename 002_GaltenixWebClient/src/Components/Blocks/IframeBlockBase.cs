/*
 * Builds the raw iframe markup for an iframe block from its view model. The markup combines the
 * URL, an optional height style, an optional width class and editor-supplied attributes.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class IframeBlockBase : ComponentBase
{
    [Parameter]
    public IframeBlockViewModel ViewModel { get; set; } = null!;
    protected string GetIframe()
    {
        return $"<iframe {GetClass()} src=\"{ViewModel.Url}\" {GetStyle()} {GetAttributes()}></iframe>";
    }
    protected string GetStyle()
    {
        // The style is added only when a height is set and the supplied attribute text does not
        // contain "style" in any case. For example, Height "400" gives both min-height and height
        // of 400px.
        return (!string.IsNullOrEmpty(ViewModel.Height) && !GetAttributes().ToLower().Contains("style")) ? @$"style=""min-height: {ViewModel.Height}px; height: {ViewModel.Height}px;""" : "";
    }
    protected string GetClass()
    {
        // The check is a substring match over the whole attribute text, so any attribute whose
        // name or value contains "class" also suppresses setMaxWidth.
        return (!ViewModel.DontUseWidthProperty && !GetAttributes().ToLower().Contains("class")) ? "class=\"setMaxWidth\"" : "";
    }
    protected string GetAttributes()
    {
        var attr = "";
        if (ViewModel.Attributes != null)
        {
            foreach (var attribute in ViewModel.Attributes)
            {
                // Each attribute becomes name="value" followed by a space. A null Attributes list
                // yields an empty string.
                attr += $"{attribute.Name}=\"{attribute.Value}\" ";
            }
        }
        return attr;
    }
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }
}
