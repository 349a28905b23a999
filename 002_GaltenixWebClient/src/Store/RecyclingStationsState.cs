/*
 * Holds one immutable snapshot of the recycling station data, plus a factory for its starting
 * value; most properties are init-only, so an update means building a new copy.
 */
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Store;

public record RecyclingStationsState
{
    public IEnumerable<RecyclingStationViewModel> Stations { get; init; }

    public RecyclingStationViewModel CurrentStation { get; init; }
        
    public bool Loading { get; init; }

    public bool IsInitialized { get; init; }

    public bool Offline { get; init; }

    /// <summary>
    /// Unlike the init-only properties, Tags has an internal setter, so code in this assembly can
    /// change it on an existing instance.
    /// </summary>
    public IEnumerable<string> Tags { get; internal set; }

    /// <summary>
    /// Gives an empty station list and a blank current station instead of nulls, with Loading true
    /// and IsInitialized false; Tags stays null and Offline stays false.
    /// </summary>
    internal static RecyclingStationsState InitialState() => new()
    {
        Stations = new List<RecyclingStationViewModel>(),
        CurrentStation = new RecyclingStationViewModel(),
        Loading = true,
        IsInitialized = false,
    };
}
