/*
 * Drives a paged press release list held in a shared PressStateContainerService. Each public
 * action copies the container's current PressState with `with`, applies a change (page, category
 * or type), fetches 12 items from api/pressrelease/getall, and merges the response in Load. Only
 * then is the result written back with Set. LoadPress has to run first, because it sets ListPage
 * and the view URL that later requests use. During server prerender it returns before any request
 * or Set. NextPage() appends to the items already shown; every other action replaces them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Services
{
    public class PressService : IPressService
    {
        private PressStateContainerService _state;
        private IApiRequestService<ApiManagementType> _requestService;

        public PressService(PressStateContainerService state, IApiRequestService<ApiManagementType> requestService )
        {
            _state = state;
            _requestService = requestService;
        }

        public PressState State => _state.ViewModel;

        /// <summary>
        /// An empty category clears all selected categories. Any other value goes through
        /// ToggleItem. Either way the list restarts at page 0 and is reloaded.
        /// </summary>
        public async Task ToggleSelection(string category)
        {
            var current = Selection(_state.ViewModel, category);
            current = await LoadItems(current);
            _state.Set(current);
        }

        public async Task ToggleType(string type)
        {
            var current = SelectionType(_state.ViewModel, type);
            current = await LoadItems(current);
            _state.Set(current);
        }

        private async Task<PressState> LoadItems(PressState current, bool append = false)
        {
            // Pages are fixed at 12 items, regardless of the state's Take. For example,
            // CurrentPage 2 gives skip 24, which requests items 25 to 36.
            var skip = current.CurrentPage * 12;
            // Categories travel as one escaped query value. For example, ["a","b"] becomes "a|b"
            // and then "a%7Cb".
            var cats = Uri.EscapeDataString(string.Join('|', current.SelectedCategories));

            // The category list is not requested again here. Load keeps the existing Categories
            // unless the response carries some on a first load.
            var itemResult = await _requestService.GetAsync<PressReleaseModel>(
                $"api/pressrelease/getall?listPage={current.ListPage}&skip={skip}&take={12}&categories={cats}&type={Uri.EscapeDataString(current.SelectedType ?? string.Empty)}&newscount={current.NewsCount}&includecategories=false"
            );

            current = Load(current, itemResult, append);
            return current;

        }

        /// <summary>
        /// Jumps to a given page and replaces the list with that page's items.
        /// </summary>
        public async Task NextPage(int page)
        {
            var current = _state.ViewModel;
            current = SetPage(current, page);
            current = await LoadItems(current);
            _state.Set(current);
        }

        /// <summary>
        /// Loads the following page and appends it. This only happens once items are already shown,
        /// so it cannot start an empty list.
        /// </summary>
        public async Task NextPage()
        {
            var current = _state.ViewModel;
            if (current?.ListItems?.Any() == true)
            {
                current = LoadNext(current);
                current = await LoadItems(current, true);
                _state.Set(current);
            }
        }

        private PressState LoadNext(PressState current)
        {
            return current with
            {
                Loading = true,
                CurrentPage = current.CurrentPage + 1
            };
        }

        /// <summary>
        /// Prepares the list for a list page and view URL, then fetches its first page with the
        /// categories included.
        /// </summary>
        public async Task LoadPress(string listPage, string viewPage)
        {
            var current = _state.ViewModel;
            // The list loads from the start, whatever page the stored state had reached.
            current = Loading(current, listPage, viewPage) with { CurrentPage = 0 };

            if (!InfrastructureExtensions.WasmRequest())
            {
                //Server prerender
                return;
            }
            var cats = string.Join('|', current.SelectedCategories);
            // Always 0 here, because CurrentPage was just reset.
            var skip = current.CurrentPage * 12;

            // includecategories=true lets the response supply AllCategories for the filter list.
            var itemResult = await _requestService.GetAsync<PressReleaseModel>(
                $"api/pressrelease/getall?listPage={current.ListPage}&skip={skip}&take={12}&categories={cats}&type={current.SelectedType}&newscount={current.NewsCount}&includecategories=true"
            );
            current = Load(current, itemResult);
            _state.Set(current);
        }

        /// <summary>
        /// Any change of filter resets CurrentPage and NewsCount, since both describe a result set
        /// that no longer applies.
        /// </summary>
        private PressState Selection(PressState current, string category)
        {
            if (string.IsNullOrEmpty(category))
            {

                var withRemovedSelection = current with
                {
                    CurrentPage = 0,
                    NewsCount = 0,
                    SelectedCategories = new List<string>()
                };

                return withRemovedSelection;
            }

            var categories = current.SelectedCategories;
            categories = categories.ToggleItem(category);




            var withToggled = current with
            {
                CurrentPage = 0,
                NewsCount = 0,
                SelectedCategories = categories
            };

            return withToggled;
        }

        /// <summary>
        /// Both branches produce the same state. Every type, including "Alla typer", is stored as
        /// SelectedType and sent to the API as is.
        /// </summary>
        private PressState SelectionType(PressState current, string type)
        {
            if(type == "Alla typer")
            {
                var withSelection = current with
                {
                    CurrentPage = 0,
                    NewsCount = 0,
                    SelectedType = type
                };
                return withSelection;
            }
            else
            {
                var withSelection = current with
                {
                    CurrentPage = 0,
                    NewsCount = 0,
                    SelectedType = type
                };
                return withSelection;
            }

            
        }
        /// <summary>
        /// Only the page changes; NewsCount is carried over unchanged.
        /// </summary>
        private PressState SetPage(PressState current, int page)
        {
            return current with
            {
                CurrentPage = page,
                NewsCount = current.NewsCount,
            };
        }
        /// <summary>
        /// Merges a response into the state. With Total 0 (a first load), the response replaces
        /// items, Total and NewsCount, and its categories are taken when non-empty. Otherwise items
        /// are replaced, or appended when append is set and items exist. When appending, NewsCount
        /// accumulates: 3 then 2 gives 5. A response without a Model keeps the current items and
        /// only records Offline.
        /// </summary>
        private PressState Load(PressState current, ApiResult<PressReleaseModel> itemResult, bool append = false)
        {
            if (itemResult?.Model != null)
            {
                if (current.Total == 0)
                {
                    return current with
                    {
                        ListItems = itemResult.Model.Items,
                        Categories = itemResult.Model.AllCategories?.Any() == true ? itemResult.Model.AllCategories : current.Categories,
                        Total = itemResult.Model.TotalCount,
                        NewsCount = itemResult.Model.NewsCount,
                        Loading = false
                    };
                }
                else
                {

                    // The empty `with` makes a copy first, so the assignments below never touch
                    // the instance the container still holds.
                    var items = current with { };
                    items.ListItems = append && current.ListItems?.Any() == true
                        ? current.ListItems.Concat(itemResult.Model.Items)
                        : itemResult.Model.Items;
                    items.Total = itemResult.Model.TotalCount;
                    items.NewsCount = append ? current.NewsCount + itemResult.Model.NewsCount : itemResult.Model.NewsCount;
                    items.Loading = false;
                    return items;
                }

            }
            return current with
            {
                Offline = itemResult.Offline,
                Loading = false,
            };
        }

        /// <summary>
        /// A null state starts from GetInitialState. ListPage and PressReleaseViewUrl change only
        /// when both arguments are non-empty; otherwise the earlier values stay.
        /// </summary>
        private PressState Loading(PressState current, string listPage, string baseUrl = null)
        {
            if (current == null)
            {
                current = GetInitialState();
            }
            if (!string.IsNullOrEmpty(baseUrl) && !string.IsNullOrEmpty(listPage))
            {
                current = current with
                {
                    PressReleaseViewUrl = baseUrl,
                    ListPage = listPage,
                };
            }
            return current with
            {
                Loading = true,
            };
        }

        /// <summary>
        /// The empty lists keep the Any and Join calls elsewhere from meeting null collections.
        /// </summary>
        private PressState GetInitialState()
        {
            return new PressState
            {
                ListItems = new List<NewsPressItem>(),
                Skip = 0,
                Take = 10,
                Total = 0,
                CurrentPage = 0,
                Loading = false,
                Categories = new List<CategoryModel>(),
                NewsCount = 0,
                SelectedCategories = new List<string>(),
                ListType = "press",
            };
        }
    }
}
