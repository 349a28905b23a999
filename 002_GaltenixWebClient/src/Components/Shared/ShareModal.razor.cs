/*
 * Renders a share button plus a modal holding the page title, the current address, and mail and
 * social share links. The content comes from the metadata state and the navigation manager, and
 * rendering happens only while the metadata view model has a non-empty ShareText. OnInitialized
 * subscribes to the metadata state's change event; each event queues a re-render through
 * InvokeAsync, and Dispose unsubscribes. Every link builder percent-encodes through Encode, and
 * the visible address goes through GetUrlHtml.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Components.Shared;

public class ShareModal : LayoutComponentBase, IDisposable
{
    [Parameter]
    public string ShareText { get; set; }

    [Parameter]
    public string ShareModalText { get; set; }

    /// <summary>
    /// Read through on every access rather than cached, so each render sees whatever view model the
    /// state service holds at that moment.
    /// </summary>
    private MetadataState MetaViewModel => MetaState.ViewModel;

    [Inject]
    private MetadataStateContainerService MetaState { get; set; }

    [Inject]
    private NavigationManager navigationManager { get; set; }


    protected override void OnInitialized()
    {
        MetaState.OnStateChange += StateChanged;
        base.OnInitialized();
    }

    private async void StateChanged()
    {
        // InvokeAsync runs StateHasChanged on the renderer's dispatcher, since the state event may
        // be raised outside it.
        await InvokeAsync(StateHasChanged);
    }

    public void Dispose()
    {
        MetaState.OnStateChange -= StateChanged;
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    #region protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // A null view model or an empty ShareText renders nothing, which also keeps the member
        // reads below from hitting a null MetaViewModel.
        if (MetaViewModel != null && !string.IsNullOrEmpty(MetaViewModel.ShareText))
        {
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "share");
            __builder.OpenElement(2, "button");
            __builder.AddAttribute(3, "type", "button");
            __builder.AddAttribute(4, "class", "share-btn btn--no-style text-light text-sm");
            // The toggle finds the modal by the id shareModal set on the div below; the two values
            // must change together or the button targets nothing.
            __builder.AddAttribute(5, "data-bs-toggle", "modal");
            __builder.AddAttribute(6, "data-bs-target", "#shareModal");
            __builder.AddMarkupContent(7, "<span class=\"icon icon-share\"></span>");
            __builder.OpenElement(8, "span");
            __builder.AddAttribute(9, "class", "share-text");
            __builder.AddContent(10, MetaViewModel.ShareText);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(11, "\n\n    \n    ");
            __builder.OpenElement(12, "div");
            __builder.AddAttribute(13, "class", "modal fade sharemodal");
            __builder.AddAttribute(14, "id", "shareModal");
            __builder.AddAttribute(15, "tabindex", "-1");
            __builder.AddAttribute(16, "aria-labelledby", "shareModalLabel");
            __builder.AddAttribute(17, "aria-hidden", "true");
            __builder.OpenElement(18, "div");
            __builder.AddAttribute(19, "class", "modal-dialog");
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "modal-content bg-secondary");
            __builder.OpenElement(22, "div");
            __builder.AddAttribute(23, "class", "modal-header justify-content-center");
            __builder.AddMarkupContent(24, "<button type=\"button\" class=\"btn-close btn--no-style\" data-bs-dismiss=\"modal\" aria-label=\"Stäng\"><span class=\"icon-close\"></span></button>\n                    ");
            __builder.OpenElement(25, "h3");
            __builder.AddAttribute(26, "class", "modal-title");
            // The title is added as plain content, so any markup characters in it are escaped by
            // the renderer.
            __builder.AddContent(27, MetaViewModel.Title);
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(28, "\n                ");
            __builder.OpenElement(29, "div");
            __builder.AddAttribute(30, "class", "modal-body justify-content-center");
            __builder.OpenElement(31, "div");
            __builder.AddAttribute(32, "class", "modalurl text-sm");
            // The address goes in as a MarkupString and is inserted as raw markup rather than
            // escaped text, which is why GetUrlHtml encodes it first.
            __builder.AddContent(33, GetUrlHtml());
            __builder.CloseElement();
            __builder.AddMarkupContent(34, "\n                    ");
            __builder.OpenElement(35, "p");
            __builder.AddContent(36, MetaViewModel.ShareModalText);
            __builder.CloseElement();
            __builder.AddMarkupContent(37, "\n                    ");
            __builder.OpenElement(38, "a");
            __builder.AddAttribute(39, "href", GetMailUrl());
            __builder.AddAttribute(40, "target", "_blank");
            __builder.AddAttribute(41, "rel", "noopener");
            __builder.AddAttribute(42, "class", "share-link icon-link");
            __builder.OpenComponent<Icon>(43);
            __builder.AddAttribute(44, "IconType", "envelopeframe");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(45, "\n                    ");
            __builder.OpenElement(46, "a");
            __builder.AddAttribute(47, "href", GetFacebookUrl());
            __builder.AddAttribute(48, "target", "_blank");
            __builder.AddAttribute(49, "rel", "noopener");
            __builder.AddAttribute(50, "class", "share-link icon-link");
            __builder.OpenComponent<Icon>(51);
            __builder.AddAttribute(52, "IconType", "facebook");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(53, "\n                    ");
            __builder.OpenElement(54, "a");
            __builder.AddAttribute(55, "href", GetLinkedinUrl());
            __builder.AddAttribute(56, "target", "_blank");
            __builder.AddAttribute(57, "rel", "noopener");
            __builder.AddAttribute(58, "class", "share-link icon-link");
            __builder.OpenComponent<Icon>(59);
            __builder.AddAttribute(60, "IconType", "linkedin");
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.AddMarkupContent(61, "\n                    ");
            __builder.OpenElement(62, "a");
            __builder.AddAttribute(63, "href", GetTwitterUrl());
            __builder.AddAttribute(64, "target", "_blank");
            __builder.AddAttribute(65, "rel", "noopener");
            __builder.AddAttribute(66, "class", "share-link icon-link");
            __builder.OpenComponent<Icon>(67);
            __builder.AddAttribute(68, "IconType", "twitter");
            __builder.CloseComponent();
            __builder.CloseElement();
            // Closes, in order, the modal body, content, dialog, modal and the outer share
            // wrapper.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
    #endregion

    private string GetMailUrl()
    {
        // Builds a mailto link with no recipient, the page title as subject and the page address
        // as body. For example, the title "News & more" becomes subject=News%20%26%20more.
        return "mailto:?subject=" + Encode(MetaViewModel.Title) + "&body=" + Encode(GetUrl());
    }

    private string GetFacebookUrl()
    {
        // Each builder appends already-encoded values to a fixed prefix, so an address containing
        // & or ? cannot split into extra query parameters of the share link.
        return $"https://www.facebook.com/sharer/sharer.php?u=" + Encode(GetUrl());
    }

    private string GetLinkedinUrl()
    {
        return $"https://www.linkedin.com/shareArticle?mini=true&url=" + Encode(GetUrl());
    }

    private string GetTwitterUrl()
    {
        return $"http://twitter.com/share?text=" + Encode(MetaViewModel.Title) + "&url=" + Encode(GetUrl());
    }

    private static string Encode(string value)
    {
        // Null becomes an empty string, so a missing title yields an empty parameter rather than
        // an exception. For example, "a b&c" becomes "a%20b%26c".
        return Uri.EscapeDataString(value ?? string.Empty);
    }

    private string GetUrl()
    {
        // The absolute address of the current page, including any query string, is what every
        // share link and the visible address use.
        return navigationManager.Uri;
    }

    private MarkupString GetUrlHtml()
    {
        return (MarkupString)WebUtility.HtmlEncode(GetUrl() ?? string.Empty).Replace("/", "/&thinsp;");
    }
}
