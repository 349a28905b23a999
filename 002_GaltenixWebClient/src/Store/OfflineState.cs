namespace Galtenix.Web.Client.Store;

/// <summary>
/// Whether the content API could not be reached on the last request.
/// </summary>
public record OfflineState
{
    public bool Offline { get; init; }
}
