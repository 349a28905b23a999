// Stand-in for the IndexedDB.Blazor package (not served): the rows of one object store, keyed by
// their Id property.
using System.Collections;
using System.Reflection;
using System.Text.Json;

namespace IndexedDB.Blazor;

public class IndexedSet<T> : IEnumerable<T>, IIndexedSet where T : class
{
    private static readonly PropertyInfo KeyProperty = typeof(T).GetProperty("Id")
        ?? throw new InvalidOperationException($"{typeof(T).Name} has no Id property to key its store by.");

    private List<T> _items = new();

    public void Add(T item)
    {
        _items.Add(item);
    }

    /// <summary>
    /// Removes the rows whose key equals the given row's key.
    /// </summary>
    public bool Remove(T item)
    {
        var key = KeyProperty.GetValue(item);
        return _items.RemoveAll(x => Equals(KeyProperty.GetValue(x), key)) > 0;
    }

    public void Clear()
    {
        _items.Clear();
    }

    /// <summary>
    /// Enumerates a snapshot, so rows can be removed while enumerating.
    /// </summary>
    public IEnumerator<T> GetEnumerator() => _items.ToList().GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    void IIndexedSet.Load(string json)
    {
        _items = JsonSerializer.Deserialize<List<T>>(json) ?? new();
    }

    string IIndexedSet.ToJson() => JsonSerializer.Serialize(_items);
}
