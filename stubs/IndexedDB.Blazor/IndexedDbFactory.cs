// Stand-in for the IndexedDB.Blazor package (not served): creates a database class and loads its
// object stores from the browser's IndexedDB.
using Microsoft.JSInterop;

namespace IndexedDB.Blazor;

public interface IIndexedDbFactory
{
    /// <summary>
    /// Opens the database named after T at the given version and loads each of its sets.
    /// </summary>
    Task<T> Create<T>(int version) where T : IndexedDb;
}

public class IndexedDbFactory : IIndexedDbFactory
{
    private readonly IJSRuntime _jsRuntime;

    public IndexedDbFactory(IJSRuntime jsRuntime)
    {
        _jsRuntime = jsRuntime;
    }

    public async Task<T> Create<T>(int version) where T : IndexedDb
    {
        var db = (T)Activator.CreateInstance(typeof(T), _jsRuntime, typeof(T).Name, version)!;
        await db.Load();
        return db;
    }
}
