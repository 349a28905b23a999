/*
 * Holds a cart entry as an Id plus a sort category, taken from a recycle item or given directly,
 * with value equality that ignores the category's case.
 */
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Client.Store;

public class CartItem : IEquatable<CartItem>
{
    public int Id { get; set; }
    public string Category { get; set; }

    public CartItem(RecycleItem recycleItem)
    {
        Id = recycleItem.Id;
        // Category stays null when the item has no SortAs.
        Category = recycleItem.SortAs?.SortTypeValue;
    }

    public CartItem(int id, string category)
    {
        Id = id;
        Category = category;
    }
    public CartItem()
    {
    }
    public bool RecycleItemEquals(RecycleItem recycleItem)
    {
        if (Id != recycleItem.Id)
        {
            return false;
        }
        // Unlike Equals, this match is case-sensitive, so "Glass" and "glass" differ here.
        return Category == recycleItem.SortAs?.SortTypeValue;
    }

    public override bool Equals(object obj)
    {
        CartItem c = obj as CartItem;
        return c is not null && Equals(c);
    }

    public bool Equals(CartItem other)
    {
        return other is not null && Id == other.Id && string.Equals(Category, other.Category, StringComparison.InvariantCultureIgnoreCase);
    }

    public override int GetHashCode()
    {
        // Uses the same case-insensitive comparer as Equals, so equal items hash alike.
        return HashCode.Combine(Id, Category is null ? 0 : StringComparer.InvariantCultureIgnoreCase.GetHashCode(Category));
    }

    public override string ToString()
    {
        return $"Id: {Id} Cat: {Category}";
    }
}
