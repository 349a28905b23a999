/*
 * Loads the shared global state for the header, builds the current section's menu from it and
 * handles search and switching between the private and company sections. On initialization it
 * subscribes to navigation, global-state and offline-state events. It then takes the state and
 * menu from persisted component state, or fetches them from the navigation API, and maps
 * CurrentMenu with Active and Current flags. When the location changes, the state is fetched again
 * if the section no longer matches, and the menus are rebuilt. Dispose removes every subscription
 * taken during initialization.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.JSInterop;

using Galtenix.Web.Client.Components.Widgets.Search;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Components.Shared
{
    public partial class SiteHeader : IDisposable
    {
        /// <summary>
        /// Empty until SetSearchPage runs, which only happens from IsOnSearchPage, so DoSearch uses
        /// whatever page the last search-icon click chose.
        /// </summary>
        private string searchPage { get; set; } = string.Empty;

        [Inject] private IApiRequestService<ApiManagementType> RequestService { get; set; }

        [Inject] private ICookieService CookieService { get; set; }

        [Inject] private PersistentComponentState ApplicationState { get; set; }

        [Inject] private IContentApiService ContentApiService { get; set; }

        [Inject] public GlobalStateContainerService State { get; set; }

        [Inject] private OfflineStateContainerService OfflineState { get; set; }
        
        [Inject] public IJSRuntime JsRuntime { get; set; } = null!;
        
        [Inject] private NavigationManager navManager { get; set; } = null!;

        private IList<MenuLinkItemViewModel>? CurrentMenu { get; set; }

        private IList<string>? PrivateHeadMenu { get; set; }
        
        private IList<string>? CompanyHeadMenu { get; set; }

        private MetadataState MetaViewModel => MetaState.ViewModel;

        [Inject] private MetadataStateContainerService MetaState { get; set; }

        /// <summary>
        /// Relative to the base address with no leading slash, and it keeps any query or fragment,
        /// which is why OnAfterRenderAsync can look for a '#' in it.
        /// </summary>
        private string currentPath => navManager.ToBaseRelativePath(navManager.Uri);

        /// <summary>
        /// For example, "foretag/el" gives true and "el/avtal" gives false.
        /// </summary>
        private bool isCompany => currentPath.StartsWith("foretag");

        private PersistingComponentStateSubscription _subscription;
        private SearchInput searchInputComponentMobile;
        private SearchInput searchInputComponent;

        public bool searchIsVisible = false;

        private void CloseSearch()
        {
            searchIsVisible = false;
        }

        private void NavigateToPrivateUrl()
        {
            NavigateToExistingUrl(toCompany: false);
        }

        private void NavigateToCompanyUrl()
        {
            NavigateToExistingUrl(toCompany: true);
        }

        private async Task OnClick()
        {
            await IsOnSearchPage("HeaderSearchInput");
        }

        private async Task OnMobileClick()
        {
            await IsOnSearchPage("HeaderSearchMobileInput");
        }

        private async Task ToggleSearch()
        {
            searchIsVisible = !searchIsVisible;
        }

        /// <summary>
        /// Builds the result URL from searchPage and the active section, then toggles the search
        /// field. For example, with searchPage "/sok", term "el" and the private section, it
        /// navigates to "/sok?query=el&amp;section=Privat".
        /// </summary>
        private async Task DoSearch(string searchTerm)
        {
            if (State.ViewModel == null)
            {
                return;
            }

            var section = State.ViewModel.IsCompanyActive ? "Företag" : "Privat";

            navManager.NavigateTo($"{searchPage}?query={Uri.EscapeDataString(searchTerm)}&section={section}");
            await ToggleSearch();
        }

        /// <summary>
        /// currentPath has no leading slash, so the search page URL is trimmed before comparing. On
        /// the search page itself, focus goes to that page's "SearchInput" element instead of
        /// opening the header field.
        /// </summary>
        private async Task IsOnSearchPage(string input)
        {
            SetSearchPage();

            if (currentPath.Contains(searchPage.TrimStart('/')))
            {
                await JsRuntime.InvokeVoidAsync("elementscroll.focusElement", "SearchInput");
            }
            else
            {   
                await ToggleSearch();
                await JsRuntime.InvokeVoidAsync("elementscroll.focusElement", input);
            }
        }

        /// <summary>
        /// Requires a loaded State.ViewModel.
        /// </summary>
        private void SetSearchPage()
        {
            searchPage = State.ViewModel!.IsCompanyActive
                ? State.ViewModel.ComapanySearchResultPage.Url
                : State.ViewModel.SearchResultPage.Url;
        }

        /// <summary>
        /// The sticky menu is initialized once. Offline content syncs on every render, but only
        /// after consent and at most every 30 minutes: a sync 20 minutes ago is skipped, one 31
        /// minutes ago (or none) triggers it.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                await JsRuntime.InvokeVoidAsync("stickymenu.init");
            }

            if (InfrastructureExtensions.WasmRequest())
            {
                if ((await CookieService.GetOfflineConsent()) == true)
                {
                    await CookieService.AttemptInitDbAsync();
                    var lastSyncDate = await CookieService.GetLastOfflineSync();
                    if (lastSyncDate == null || (DateTime.UtcNow - lastSyncDate.Value).TotalMinutes > 30)
                    {
                        await CookieService.SyncOfflineContent();
                    }
                }
            }

            // For "sida#kontakt", it scrolls to "kontakt". Otherwise every render scrolls to the
            // top.
            if (currentPath.Contains('#'))
            {
                var jumpPath = currentPath.Split('#')[1];
                ((IJSInProcessRuntime)JsRuntime).InvokeVoid("elementscroll.windowScroll", jumpPath);
            }
            else
            {
                ((IJSInProcessRuntime)JsRuntime).InvokeVoid("elementscroll.scrollToTop");
            }
        }

        private void HandleLocationChanged(object? sender, LocationChangedEventArgs e)
        {
            // The event can arrive outside the renderer's context, so the work is marshalled
            // through InvokeAsync and the task is discarded.
            _ = InvokeAsync(() => HandleLocationChangedAsync(e));
        }

        private async Task HandleLocationChangedAsync(LocationChangedEventArgs e)
        {
            if (InfrastructureExtensions.WasmRequest())
            {
                // Fetches state again only when none is loaded or the path's section differs from
                // the loaded one, such as after moving from "el" to "foretag/el".
                if (State?.ViewModel == null || isCompany != State.ViewModel.IsCompanyActive)
                {
                    await SetGlobalState();
                }
            }

            // Menus are rebuilt only when the loaded state's section matches the path, so a menu
            // is never mapped from the other section's state.
            if (State?.ViewModel != null && isCompany == State.ViewModel.IsCompanyActive)
            {
                SetMenus();    
            }

            await JsRuntime.InvokeVoidAsync("fullheight.removeViewmap");
            StateHasChanged();
        }

        protected override void OnInitialized()
        {
            navManager.LocationChanged += HandleLocationChanged;
            State.OnStateChange += GlobalStateChanged;
            OfflineState.OnStateChange += OfflineStateChanged;
        }

        private void OfflineStateChanged()
        {
            _ = InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Any state change rebuilds the menus before re-rendering, keeping the Active and Current
        /// flags in step with the new model.
        /// </summary>
        private void GlobalStateChanged()
        {
            if (State?.ViewModel != null)
            {
                SetMenus();
            }

            _ = InvokeAsync(StateHasChanged);
        }

        protected override async Task OnInitializedAsync()
        {
            // Registered before reading, so the state and menu restored here are written again
            // when the component state is persisted.
            _subscription = ApplicationState.RegisterOnPersisting(PersistModel);

            if (ApplicationState.TryTakeFromJson<IList<MenuLinkItemViewModel>>("SHCM", out var subMenu))
            {
                CurrentMenu = subMenu;
            }

            await SetGlobalState();

            // A menu restored from "SHCM" already carries its flags, so it is only built when
            // nothing was restored.
            if (State?.ViewModel != null && CurrentMenu == null)
            {
                SetMenus();
            }

            await base.OnInitializedAsync();
        }

        private async Task SetGlobalState()
        {
            var currentUrl = GetCurrentUrl();

            // TryTakeFromJson removes the "SH" entry, so only the first call uses persisted state,
            // and later calls from location changes always hit the API.
            if (ApplicationState.TryTakeFromJson<GlobalState>("SH", out var state))
            {
                State.ViewModel = state;
                State.Set(state);
            }
            else
            {
                var result = await RequestService.GetAsync<SiteWideProperties>(ApiExtensions.GetNavigationRoute(currentUrl));
                
                if (result.Model != null)
                {
                    // An external link in the page metadata wins over the API's redirect. Only a
                    // model with no redirect is stored.
                    if (!string.IsNullOrEmpty(MetaViewModel?.ExternalLinkUrl))
                    {
                        navManager.NavigateTo(MetaViewModel.ExternalLinkUrl);
                    }
                    else if (string.IsNullOrEmpty(result.Model.RedirectUrl))
                    { 
                        State.SetModel(result.Model);
                    }
                    else
                    {
                        navManager.NavigateTo(result.Model.RedirectUrl);
                    }
                }
            }
        }

        /// <summary>
        /// The keys must match those read in SetGlobalState and OnInitializedAsync.
        /// </summary>
        private Task PersistModel()
        {
            ApplicationState.PersistAsJson("SH", State.ViewModel);
            ApplicationState.PersistAsJson("SHCM", CurrentMenu);
            return Task.CompletedTask;
        }

        private void SetMenus()
        {
            var currentUrl = GetCurrentUrl();
            var isCompany = State!.ViewModel!.IsCompanyActive;
            PrivateHeadMenu = State!.ViewModel!.MainPrivateMenuLinks;
            CompanyHeadMenu = State!.ViewModel!.MainCompanyMenuLinks;

            var item = isCompany ? State!.ViewModel!.CompanyMainMenuLinks : State!.ViewModel!.PrivateMainMenuLinks;
            // MapLink changes the link objects in place, so the flags are also set on the lists
            // held by State.ViewModel.
            CurrentMenu = item?
                 .Select((x) => MapLink(x, currentUrl)).ToList();
        }

        /// <summary>
        /// For current URL "/foretag/el/avtal/" and link "/foretag/el/", Active is true (contained)
        /// and Current is false (not equal). Children are mapped the same way.
        /// </summary>
        private MenuLinkItemViewModel MapLink(MenuLinkItemViewModel link, string url)
        {
            link.Active = url.Contains(link.Url);
            link.Current = url.Equals(link.Url);

            if (link.Children != null)
            {
                link.Children = link.Children?
                    .Select((x) => MapLink(x, url)).ToList();
            }

            return link;
        }

        private SimpleLinkItemViewModel MapLink(SimpleLinkItemViewModel link, string url)
        {
            link.Active = url.Contains(link.Url);
            link.Current = url.Equals(link.Url);

            if (link.Children != null)
            {
                link.Children = link.Children
                    .Select((x) => MapLink(x, url)).ToList();
            }

            return link;
        }

        /// <summary>
        /// Wraps the path in slashes: "foretag/el" gives "/foretag/el/", and an empty path gives
        /// "/".
        /// </summary>
        private string GetCurrentUrl()
        {
            var currentUrl = navManager.ToBaseRelativePath(navManager.Uri);
            if (!(currentUrl.StartsWith('/')))
            {
                currentUrl = '/' + currentUrl;
            }
            if (!(currentUrl.EndsWith('/')))
            {
                currentUrl = currentUrl + '/';
            }
            return currentUrl;
        }

        /// <summary>
        /// For company, it prefixes the path: "el/avtal" becomes "/foretag/el/avtal", with
        /// "foretag" as the fallback. For private, it strips "foretag": "foretag/el" becomes "/el",
        /// with an empty fallback that resolves to the base address. Both need SetMenus to have
        /// filled the head menus.
        /// </summary>
        private void NavigateToExistingUrl(bool toCompany)
        {
            var startPartCompany = "foretag";

            if (toCompany)
            {
                var url = "/" + startPartCompany + "/" + currentPath;
                NavigateToExistingUrl(url, CompanyHeadMenu!, startPartCompany);
                return;
            }

            NavigateToExistingUrl(currentPath.Replace(startPartCompany, ""), PrivateHeadMenu!, string.Empty);
        }

        /// <summary>
        /// Navigates to the first menu entry contained in url. For example, with the entry "/el"
        /// and url "/el/avtal", it goes to "/el". With no match, it goes to the fallback.
        /// </summary>
        private void NavigateToExistingUrl(string url, IList<string> menu, string originalUrl)
        {
            if (menu.Any((x) => url.Contains(x)))
            {
                navManager.NavigateTo(menu.Where((x) => url.Contains(x)).FirstOrDefault());
            }
            else
            {
                navManager.NavigateTo(originalUrl);
            }
        }

        public void Dispose()
        {
            _subscription.Dispose();
            navManager.LocationChanged -= HandleLocationChanged;
            State.OnStateChange -= GlobalStateChanged;
            OfflineState.OnStateChange -= OfflineStateChanged;
        }
    }
}
