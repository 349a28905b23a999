/*
 * Keeps a paged, category-filtered news list in a shared state container and fills it from the
 * news API. Each change builds a new NewsState record with `with` and passes it to the container's
 * Set, so the container holds the latest snapshot. Load fetches page 0 only when no items are
 * present. ToggleSelection restarts at page 0 with a changed category selection, and NextPage
 * appends the following page to the items already shown. All three build the same query: nine
 * items per page, skip derived from CurrentPage, and one categoryFilter parameter per selected
 * category.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Services
{
    public class NewsService : INewsService
    {
        private NewsStateContainerService _state;
        private IApiRequestService<ApiManagementType> _requestService;
        public NewsService(NewsStateContainerService state, IApiRequestService<ApiManagementType> requestService)
        {
            _state = state;
            _requestService = requestService;
        }

        public NewsState State => _state.ViewModel;

        public async Task ToggleSelection(int? category)
        {
            var current = Selection(_state.ViewModel, category);

            // Each selected category becomes its own parameter, so the selection ["3","7"] yields
            // "&categoryFilter=3&categoryFilter=7"; an empty selection adds nothing.
            var categoryFilter = current.SelectedCategories.Any() ? string.Join("", current.SelectedCategories.Select(x => "&categoryFilter=" + x)) : string.Empty;

            // Selection has reset CurrentPage to 0, so this asks for skip=0&take=9, and Load
            // replaces the list instead of appending to it.
            var itemResult = await _requestService.GetAsync<NewsListViewModel>($"api/news/?skip={current.CurrentPage * 9}&take={9}{categoryFilter}");

            current = Load(current, itemResult);

            _state.Set(current);
        }
        public async Task NextPage()
        {
            var current = _state.ViewModel;

            // Paging needs a first page on screen; with no items or no state yet, it falls back to
            // Load, which fetches page 0.
            if (current?.ListItems?.Any() == true)
            {
                current = LoadNext(current);

                // The state is published before the request, so listeners see Loading and the new
                // page number while the call is pending.
                _state.Set(current);

                var categoryFilter = current.SelectedCategories.Any() ? string.Join("", current.SelectedCategories.Select(x => "&categoryFilter=" + x)) : string.Empty;

                // For example, after two NextPage calls CurrentPage is 2, giving skip=18&take=9.
                var itemResult = await _requestService.GetAsync<NewsListViewModel>($"api/news/?skip={current.CurrentPage * 9}&take={9}{categoryFilter}");

                current = Load(current, itemResult, true);

                _state.Set(current);
            }
            else
            {
                await Load();
            }
        }
        public async Task Load()
        {
            var current = _state.ViewModel;

            // Items already present are kept as they are, and a repeated Load makes no request.
            if (current?.ListItems?.Any() != true)
            {
                current = Loading(current);
                // The loading state is stored even when the request below is skipped, and in that
                // case it stays with Loading set to true.
                _state.Set(current);

                if (InfrastructureExtensions.WasmRequest())
                {
                    // This path sends the selection as "categoryFilter", as the toggle and paging
                    // paths do.
                    var categoryFilter = current.SelectedCategories.Any() ? string.Join("", current.SelectedCategories.Select(x => "&categoryFilter=" + x)) : string.Empty;

                    var itemResult = await _requestService.GetAsync<NewsListViewModel>($"api/news/?skip={current.CurrentPage * 9}&take={9}{categoryFilter}");

                    current = Load(current, itemResult);

                    _state.Set(current);
                }
            }
        }

        /// <summary>
        /// A null category clears the whole selection; otherwise the category's number, as a
        /// string, is passed through ToggleItem. Both branches go back to page 0.
        /// </summary>
        private NewsState Selection(NewsState current, int? category)
        {
            if (category == null)
            {
                return current with { CurrentPage = 0, SelectedCategories = new List<string>() };
            }

            return current with { CurrentPage = 0, SelectedCategories = current.SelectedCategories.ToggleItem(category.Value.ToString()) };
        }
        /// <summary>
        /// On success the page's items replace the list, or are concatenated to it when append is
        /// true and the list is non-empty; categories and the total are taken from each response.
        /// Without a model only Offline is copied from the result.
        /// </summary>
        private NewsState Load(NewsState current, ApiResult<NewsListViewModel> itemResult, bool append = false)
        {
            if (itemResult?.Model != null)
            {
                return current with
                {
                    ListItems = append && (current.ListItems?.Any() == true) ? current.ListItems.Concat((IEnumerable<NewsPressItem>)itemResult.Model.Items) : itemResult.Model.Items,
                    Categories = itemResult.Model.Categories,
                    Total = itemResult.Model.TotalMatching,
                    Loading = false
                };
            }

            return current with
            {
                Offline = itemResult.Offline,
                Loading = false
            };
        }
        private NewsState Loading(NewsState current)
        {
            if (current == null)
            {
                current = GetInitialState();
            }

            return current with { Loading = true };
        }
        private NewsState LoadNext(NewsState current)
        {
            return current with { Loading = true, CurrentPage = current.CurrentPage + 1 };
        }

        /// <summary>
        /// Take of 9 matches the page size written into every request, which computes skip from
        /// CurrentPage rather than from the Skip field.
        /// </summary>
        private NewsState GetInitialState()
        {
            return new NewsState
            {
                ListItems = new List<NewsPressItem>(),
                Skip = 0,
                Take = 9,
                Total = 0,
                CurrentPage = 0,
                Loading = false,
                Categories = new List<CategoryModel>(),
                SelectedCategories = new List<string>(),
                ListType = "news"
            };
        }
    }
}
