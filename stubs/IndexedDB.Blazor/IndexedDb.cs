// Stand-in for the IndexedDB.Blazor package (not served): a database whose IndexedSet<T>
// properties are object stores in the browser's IndexedDB, read when it is created and written
// back on SaveChanges.
using System.Reflection;
using Microsoft.JSInterop;

namespace IndexedDB.Blazor;

public abstract class IndexedDb : IDisposable
{
    private readonly IJSRuntime _jsRuntime;
    private readonly string _name;
    private readonly int _version;

    protected IndexedDb(IJSRuntime jsRuntime, string name, int version)
    {
        _jsRuntime = jsRuntime;
        _name = name;
        _version = version;
    }

    /// <summary>
    /// The IndexedSet properties, each one object store named after the property.
    /// </summary>
    private IEnumerable<PropertyInfo> SetProperties => GetType().GetProperties()
        .Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(IndexedSet<>));

    private string[] StoreNames => SetProperties.Select(p => p.Name).ToArray();

    private Task<IJSObjectReference> Module() =>
        _jsRuntime.InvokeAsync<IJSObjectReference>("import", "./_content/IndexedDB.Blazor/indexedDb.js").AsTask();

    internal async Task Load()
    {
        var module = await Module();
        foreach (var property in SetProperties)
        {
            var json = await module.InvokeAsync<string>("getAll", _name, _version, StoreNames, property.Name);
            var set = (IIndexedSet)Activator.CreateInstance(property.PropertyType)!;
            set.Load(json);
            property.SetValue(this, set);
        }
    }

    /// <summary>
    /// Replaces the content of every store with what its set now holds.
    /// </summary>
    public async Task SaveChanges()
    {
        var module = await Module();
        foreach (var property in SetProperties)
        {
            var set = (IIndexedSet)property.GetValue(this)!;
            await module.InvokeVoidAsync("putAll", _name, _version, StoreNames, property.Name, set.ToJson());
        }
    }

    /// <summary>
    /// Nothing is held open between calls, so the sets stay usable after this.
    /// </summary>
    public void Dispose()
    {
    }
}

internal interface IIndexedSet
{
    void Load(string json);
    string ToJson();
}
