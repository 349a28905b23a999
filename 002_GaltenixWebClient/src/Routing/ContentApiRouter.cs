/*
 * Routes each navigation to a page component. Attach subscribes to location changes and records
 * the starting URI, SetParametersAsync checks the required fragments and starts the first Refresh,
 * and each later LocationChanged starts another. Refresh turns the base-relative path into a
 * component type: on the server it uses a fixed path table or a synchronous content lookup, and in
 * the browser it uses a type persisted from prerendering or an asynchronous content fetch.
 * HandleRoute then renders Error, NotFound or Found with a RouteData whose only parameter is the
 * fetched view model. OnAfterRenderAsync turns on link interception once.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Helpers;
using Galtenix.Web.Client.Pages;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Routing
{
    public class ContentApiRouter : IComponent, IHandleAfterRender, IDisposable
    {
        /// <summary>
        /// Received in Attach; every render of this component goes through it, so nothing may
        /// render before Attach has run.
        /// </summary>
        private RenderHandle _renderHandle;
        /// <summary>
        /// Ensures EnableNavigationInterceptionAsync is requested only after the first completed
        /// render and only once.
        /// </summary>
        private bool _navigationInterceptionEnabled;
        /// <summary>
        /// Absolute URI of the page to resolve, first taken from NavigationManager.Uri in Attach
        /// and then replaced on each LocationChanged.
        /// </summary>
        private string _location;
        /// <summary>
        /// Stamp for each Refresh; a finished Refresh renders only if its stamp is still the latest
        /// one.
        /// </summary>
        private int _refreshVersion;

        [Inject] private NavigationManager NavigationManager { get; set; }
        [Inject] private INavigationInterception NavigationInterception { get; set; }
        [Inject] private ILogger<ContentApiRouter> Logger { get; set; }
        [Inject] private StateContainerService State { get; set; }
        [Inject] private IContentApiService ContentApiService { get; set; }
        [Inject] private PersistentComponentState ApplicationState { get; set; }
        [Inject] private ICookieService CookieService { get; set; }

        private void Value_StateChanged(object sender, GlobalState e)
        {
        }

        [Parameter] public RenderFragment<RouteData> Found { get; set; }
        [Parameter] public RenderFragment NotFound { get; set; }
        [Parameter] public RenderFragment Error { get; set; }


        private void HandleLocationChanged(object sender, LocationChangedEventArgs args)
        {
            // The location is stored before Refresh runs because Refresh reads it from the field,
            // not from the event arguments.
            _location = args.Location;
            Refresh();
        }

        /// <summary>
        /// Async void, so exceptions are not seen by callers; of two fast navigations that finish out
        /// of order, only the later one is shown.
        /// </summary>
        private async void Refresh() {
            // Example: navigations A and B get versions 1 and 2; if A's fetch finishes after B's,
            // 1 no longer equals 2 and A returns without rendering.
            var version = ++_refreshVersion;
            var relativeUri = NavigationManager.ToBaseRelativePath(_location);

            Type type;
            PageBaseViewModel? res = null;
            if (!InfrastructureExtensions.WasmRequest())
            {
                // Paths in this table resolve to a type by name with no content lookup, so the
                // page receives a null ViewModel.
                var pages = new Dictionary<string, string>()
                        {
                            {"", "StartPage"},
                            {"/", "StartPage"},
                            { "foretag", "StartPage" },
                            { "bostader", "CollectionPage" }
                        };
                if (pages.ContainsKey(relativeUri))
                {
                    type = ContentTypeHelper.ResolveContentType(pages[relativeUri]);
                }
                else
                {
                    var reslt = ContentApiService.GetPageBaseViewModel(relativeUri, false);
                    // Three outcomes: a result with a model selects that model's content type, a
                    // result without a model selects PageNotFound, and a null result returns
                    // without rendering, so the current output stays on screen.
                    if (reslt?.Model != null)
                    {
                        res = reslt.Model;
                        type = ContentTypeHelper.ResolveContentType(reslt.Model.ContentType);
                    }
                    else if(reslt != null)
                    {
                        type = typeof(PageNotFound);
                    }
                    else
                        return;
                }
            }
            else
            {
                // TryTakeFromJson removes the entry it reads, so the persisted type can serve only
                // the first resolution in the browser; CheckType uses the last element of the
                // stored array.
                if(ApplicationState.TryTakeFromJson<string[]>("CurrentType", out var currentType)
                  && currentType != null
                  && CheckType(relativeUri, currentType.Last()))
                {
                    type = ContentTypeHelper.ResolveContentType(currentType);
                }
                else
                { 
                    // A missing consent value counts as no consent.
                    var offline = InfrastructureExtensions.WasmRequest() && (await CookieService.GetOfflineConsent()).GetValueOrDefault();                
                    res = await ContentApiService.GetCurrentViewModel(relativeUri, offline, false);
                    type = ContentTypeHelper.ResolveContentType(res.ContentType);
                }
            }
            // Checked after every await, so a slower, older Refresh never overwrites the page of a
            // newer one.
            if (version != _refreshVersion)
                return;
            HandleRoute(type, res);
        }

        /// <summary>
        /// Returns true for any type other than StartPage; StartPage is accepted only when the path
        /// with its slashes trimmed is "" or "foretag". Example: "/foretag/" becomes "foretag" and
        /// passes, while "bostader" with StartPage fails and forces a fresh fetch.
        /// </summary>
        private static bool CheckType(string path, string type)
        {
            string[] staticWasm = { "", "foretag" };
            return type != "StartPage" || staticWasm.Contains(path.Trim('/'));
        }

        private void State_OnStateChange()
        {
        }
        /// <summary>
        /// A null type or ErrorPage renders Error, PageNotFound renders NotFound, and any other
        /// type is rendered through Found. Error is not checked in SetParametersAsync, so it may be
        /// null when passed here.
        /// </summary>
        private void HandleRoute(Type type, PageBaseViewModel vm)
        {
            if (type == null || type == typeof(ErrorPage))
            {
                _renderHandle.Render(Error);
                return;
            }

            if (type == typeof(PageNotFound)) { 
                _renderHandle.Render(NotFound);
                return; 
            }
            
            // The page component must declare a parameter named "ViewModel" to receive the fetched
            // model; the value is null for paths taken from the fixed table.
            var parameters = new Dictionary<string, object>
            {
                { "ViewModel", vm }
            };



            var routeData = new RouteData(type, parameters);

          
                _renderHandle.Render(Found(routeData));
        }

        /// <summary>
        /// Reads the text after the first '?', or the whole string when there is none, since
        /// IndexOf returns -1 and the start becomes 0. Only items containing '=' are kept:
        /// "a=1&amp;b&amp;c=2" gives a=1 and c=2, "a=b=c" keeps "b", and a repeated key makes Add
        /// throw.
        /// </summary>
        private Dictionary<string, object> ParseQueryString(string uri)
        {
            var parameters = new Dictionary<string, object>();
            foreach (var item in uri.Substring(uri.IndexOf("?") + 1).Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                if (item != "" && item.Contains("="))
                {
                    var strings = item.Split('=');
                    parameters.Add(strings[0], strings[1]);
                }
            }
            return parameters;
        }

        /// <inheritdoc />
        public void Attach(RenderHandle renderHandle)
        {
            // LocationChanged is subscribed here and removed in Dispose, so each attached router
            // has exactly one handler.
            _renderHandle = renderHandle;
            NavigationManager.LocationChanged += HandleLocationChanged;
            _location = NavigationManager.Uri;
        }

        public void Dispose()
        {
            // Unsubscribing stops Refresh from running for navigations after the router is
            // removed.
            NavigationManager.LocationChanged -= HandleLocationChanged;
        }

        /// <inheritdoc />
        public Task OnAfterRenderAsync()
        {
            // The first completed render sets the flag, so interception is requested once for the
            // router's lifetime.
            if (!_navigationInterceptionEnabled)
            {
                _navigationInterceptionEnabled = true;
                return NavigationInterception.EnableNavigationInterceptionAsync();
            }
            return Task.CompletedTask;
        }

        /// <inheritdoc />
        public Task SetParametersAsync(ParameterView parameters)
        {
            // Every parameter update validates Found and NotFound and then starts a new Refresh of
            // the current location.
            parameters.SetParameterProperties(this);
            
            if (Found == null)
            {
                throw new InvalidOperationException($"The {nameof(ContentApiRouter)} component requires a value for the parameter {nameof(Found)}.");
            }

            if (NotFound == null)
            {
                throw new InvalidOperationException($"The {nameof(ContentApiRouter)} component requires a value for the parameter {nameof(NotFound)}.");
            }
            Refresh();

            return Task.CompletedTask;
        }
    }
}
