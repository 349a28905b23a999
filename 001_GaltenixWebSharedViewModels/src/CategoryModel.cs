/*
 * Flat category record copied from a category source object, with a caller-supplied flag telling
 * whether it has items.
 */
namespace Galtenix.Web.Shared.ViewModels
{
    public class CategoryModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool HasItems { get; set; }

        public static CategoryModel Map(EpiCategory category, bool hasItems)
        {
            // A null source maps to null rather than to an empty model, so callers must check the
            // result.
            if (category == null)
            {
                return null;
            }

            return new CategoryModel
            {
                Id = category.Id,
                Description = category.Description,
                Name = category.Name,
                HasItems = hasItems
            };
        }
    }
}
