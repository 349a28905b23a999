/*
 * Holds one page of news and press items with paging counters, the available and selected
 * categories, and loading and offline flags.
 */
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Store
{
    public record NewsPressState
    {
        public IEnumerable<NewsPressItem> ListItems { get; set; }
        public int Skip { get; init; }
        public int Take { get; init; }
        public int Total { get; set; }
        public bool Loading { get; set; }
        public IEnumerable<CategoryModel> Categories { get; init; }
        public IList<string> SelectedCategories { get; set; }
        public string SelectedType { get; set; }
        public string ListType { get; init; }
        public int CurrentPage { get; set; }
        public string ListPage { get; set; }
        public bool Offline { get; init; }

        /// <summary>
        /// The null-conditional operators keep this summary working before any lists are loaded,
        /// and a null list prints as an empty value; Count() enumerates each sequence.
        /// </summary>
        public override string ToString() => $"CurrentPage: {CurrentPage} Items: {ListItems?.Count()} Total: {Total} Categories: {Categories?.Count()} SelectedCategories: {SelectedCategories?.Count()}";
    }
}
