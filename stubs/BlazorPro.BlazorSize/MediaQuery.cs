// Stand-in for the BlazorPro.BlazorSize package (not served): a media query answered by
// window.matchMedia, following its changes.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace BlazorPro.BlazorSize;

/// <summary>
/// Renders Matched while the browser matches Media and Unmatched otherwise, taking the query as
/// unmatched until the browser has answered. MatchesChanged is raised on the browser's first
/// answer and on every change of it.
/// </summary>
public class MediaQuery : ComponentBase, IAsyncDisposable
{
    [Inject] private MediaQueryService MediaQueryService { get; set; } = default!;

    [Parameter] public string Media { get; set; } = string.Empty;
    [Parameter] public RenderFragment? Matched { get; set; }
    [Parameter] public RenderFragment? Unmatched { get; set; }
    [Parameter] public EventCallback<bool> MatchesChanged { get; set; }

    private bool _matches;
    private bool _answered;
    private string? _listening;
    private DotNetObjectReference<MediaQuery>? _reference;
    private int _id;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_matches)
        {
            builder.AddContent(0, Matched);
        }
        else
        {
            builder.AddContent(1, Unmatched);
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (_listening == Media)
        {
            return;
        }
        if (_reference == null)
        {
            _reference = DotNetObjectReference.Create(this);
            _id = MediaQueryService.NextId();
        }
        var module = await MediaQueryService.Module;
        _listening = Media;
        var matches = await module.InvokeAsync<bool>("addMediaQuery", _id, _reference, Media);
        await MediaChanged(matches);
    }

    [JSInvokable]
    public async Task MediaChanged(bool matches)
    {
        if (_answered && _matches == matches)
        {
            return;
        }
        _answered = true;
        _matches = matches;
        await MatchesChanged.InvokeAsync(matches);
        StateHasChanged();
    }

    public async ValueTask DisposeAsync()
    {
        if (_reference == null)
        {
            return;
        }
        try
        {
            var module = await MediaQueryService.Module;
            await module.InvokeVoidAsync("removeMediaQuery", _id);
        }
        catch (JSDisconnectedException)
        {
        }
        _reference.Dispose();
    }
}
