// Stand-in for the BlazorPro.BlazorSize package (not served): the media query service, answering
// from window.matchMedia and resize events through this library's script.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;

namespace BlazorPro.BlazorSize;

/// <summary>
/// Holds this library's script module for the media queries and the resize listener of one app.
/// </summary>
public sealed class MediaQueryService : IAsyncDisposable
{
    private readonly IJSRuntime _jsRuntime;
    private Task<IJSObjectReference>? _module;
    private int _lastId;

    public MediaQueryService(IJSRuntime jsRuntime)
    {
        _jsRuntime = jsRuntime;
    }

    internal Task<IJSObjectReference> Module =>
        _module ??= _jsRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/BlazorPro.BlazorSize/blazorSize.js").AsTask();

    /// <summary>
    /// A new key for one listener in the script.
    /// </summary>
    internal int NextId() => Interlocked.Increment(ref _lastId);

    public async ValueTask DisposeAsync()
    {
        if (_module != null)
        {
            try
            {
                await (await _module).DisposeAsync();
            }
            catch (JSDisconnectedException)
            {
            }
        }
    }
}

public static class MediaQueryServiceExtensions
{
    public static IServiceCollection AddMediaQueryService(this IServiceCollection services)
    {
        services.AddScoped<MediaQueryService>();
        return services;
    }
}
