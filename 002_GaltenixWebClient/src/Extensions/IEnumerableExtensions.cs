/*
 * Small collection helpers: a null-or-empty test, zero-based (item, index) pairs, and ToggleItem,
 * which removes the item if the list holds it (first match only) or else adds it, changing and
 * returning the same list.
 */
namespace Galtenix.Web.Client.Extensions;

public static class IEnumerableExtensions
{
    public static bool IsNullOrEmpty<T>(this IEnumerable<T> value)
    {
        if (value == null || !value.Any())
        {
            return true;
        }

        return false;
    }

    public static IEnumerable<(T Item, int Index)> WithIndex<T>(this IEnumerable<T> source)
    {
        return source.Select((item, index) => (item, index));
    }


    public static IList<T> ToggleItem<T>(this IList<T> value, T item)
    {
        if (value.Contains(item))
        {
            value.Remove(item);
        }
        else
        {
            value.Add(item);
        }
        return value;
    }

}
