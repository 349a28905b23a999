// Stand-in for the BlazorPro.BlazorSize package (not served): raises OnResized from the browser's
// resize events and answers media queries from window.matchMedia.
using Microsoft.JSInterop;

namespace BlazorPro.BlazorSize;

public class BrowserWindowSize
{
    public int Width { get; set; }
    public int Height { get; set; }
}

public class ResizeListener : IAsyncDisposable
{
    private readonly MediaQueryService _mediaQueryService;
    private DotNetObjectReference<ResizeListener>? _reference;
    private EventHandler<BrowserWindowSize>? _onResized;
    private int _id;

    public ResizeListener(MediaQueryService mediaQueryService)
    {
        _mediaQueryService = mediaQueryService;
    }

    /// <summary>
    /// The browser listens for resize events while this event has a handler.
    /// </summary>
    public event EventHandler<BrowserWindowSize> OnResized
    {
        add
        {
            var start = _onResized == null;
            _onResized += value;
            if (start)
            {
                _ = StartListening();
            }
        }
        remove
        {
            _onResized -= value;
            if (_onResized == null)
            {
                _ = StopListening();
            }
        }
    }

    public async Task<bool> MatchMedia(string mediaQuery)
    {
        var module = await _mediaQueryService.Module;
        return await module.InvokeAsync<bool>("matchMedia", mediaQuery);
    }

    [JSInvokable]
    public void RaiseOnResized(BrowserWindowSize size)
    {
        _onResized?.Invoke(this, size);
    }

    private async Task StartListening()
    {
        if (_reference == null)
        {
            _reference = DotNetObjectReference.Create(this);
            _id = _mediaQueryService.NextId();
        }
        var module = await _mediaQueryService.Module;
        await module.InvokeVoidAsync("listenForResize", _id, _reference);
    }

    private async Task StopListening()
    {
        if (_reference == null)
        {
            return;
        }
        var module = await _mediaQueryService.Module;
        await module.InvokeVoidAsync("cancelListener", _id);
    }

    public async ValueTask DisposeAsync()
    {
        try
        {
            await StopListening();
        }
        catch (JSDisconnectedException)
        {
        }
        _reference?.Dispose();
    }
}
