/*
 * Shared base for every page component. It loads the page model for the current URL, moves it from
 * prerendering to the interactive render through persisted state, and stores it in the shared
 * state and metadata services. On browser start it also records the cookie consent class, the
 * timezone offset and the login headers. Subclasses that override lifecycle methods must call
 * these base versions, or the page model and metadata are never set.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages;

public abstract class PageComponentBase<T> : ComponentBase, IDisposable where T : PageBaseViewModel
{
    /// <summary>
    /// Can be passed in by the router; SetState may replace it with a fetched or persisted model.
    /// </summary>
    [Parameter] public T ViewModel { get; set; }


    [Inject]
    private IContentApiService ContentApiService { get; set; }

    [Inject]
    protected PersistentComponentState ApplicationState { get; set; }

    [Inject]
    private ICookieService CookieService { get; set; }

    [Inject]
    private StateContainerService State { get; set; }

    [Inject]
    public IJSRuntime JsRuntime { get; set; }

    [Inject]
    private MetadataStateContainerService MetaState { get; set; }
    private MetadataState MetaViewModel => MetaState.ViewModel;

    [Inject]
    private NavigationManager NavigationManager { get; set; }

    /// <summary>
    /// Registers persistence before anything else, so the model can be handed over when
    /// prerendering ends. A missing consent counts as not allowed.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        _subscription = ApplicationState.RegisterOnPersisting(PersistModels);
        var consent = await CookieService.GetCookieConsent();
        var allowed = consent.HasValue && consent.Value;

        CookieClass = allowed ? "allowcookies" : "notallowcookies";

        if (InfrastructureExtensions.WasmRequest())
        {
            // Stores the browser's UTC offset in minutes, negated from getTimezoneOffset, so
            // east-of-UTC zones are positive, e.g. 60 for UTC+1.
            DateTimeExtension.sTimezoneOffset = await JsRuntime.InvokeAsync<int>("eval", "-new Date().getTimezoneOffset()");

            var authHeaders = await LoginService.GetHeader();
            RequestService.SetAuthHeaders(authHeaders);
        }

        await base.OnInitializedAsync();
    }

    /// <summary>
    /// Loads the model first, so the metadata is built from the final model. Subclasses can adjust
    /// it through SetMetadata.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await SetState();

        if (ViewModel != null)
        {
            SetMetadata(MetadataState.FromPageViewModel(ViewModel));
        }

        await base.OnParametersSetAsync();
    }

    /// <summary>
    /// Kundo takes precedence over the generic chat, and null flags count as off; with neither flag
    /// set the result is empty.
    /// </summary>
    public string GetChatClass()
    {
        var result = "";

        if (ViewModel.EnableKundo.GetValueOrDefault())
        {
            result = "activekundochat";
        }
        else if (ViewModel.EnableChat.GetValueOrDefault())
        {
            result = "activechat";
        }
        return result;
    }

    [Inject]
    IApiRequestService<ApiManagementType> RequestService { get; set; }
    [Inject]
    ILoginService? LoginService { get; set; }
    public string CookieClass { get; set; }

    /// <summary>
    /// The steps run in a fixed order: use the model that was passed in, else take the persisted
    /// one and refetch it, else fetch it. A model of another type becomes null through the "as T"
    /// cast.
    /// </summary>
    private async Task SetState()
    {
        // A protected page handed over by the router was fetched before the stored logins were
        // set as headers, so it is fetched again with them.
        if (ViewModel != null && ViewModel.AuthModel == null)
        {
            State.Set(ViewModel);

            return;
        }

        var relativeurl = NavigationManager.ToBaseRelativePath(NavigationManager.Uri);

        var patch = false;
        // Taking the entry removes it, so only the first interactive render after prerendering
        // starts from the persisted model.
        if (ApplicationState.TryTakeFromJson<T>("CurrentViewModel", out var viewModel))
        {
            ViewModel = viewModel;
            patch = true;
        }
        else
        {
            // Offline consent is read only in the browser; on the server it counts as false.
            var wasmMaybe = InfrastructureExtensions.WasmRequest() ? await CookieService.GetOfflineConsent() : null;

            // Specify NoCache=false in case offlineMode was requested
            var viewModelTmp = await ContentApiService.GetCurrentViewModel(relativeurl, wasmMaybe ?? false);

            ViewModel = viewModelTmp as T;

            State.Set(ViewModel);
        }

        // The persisted model is shown first, then replaced by a fresh fetch, so the page has
        // content at once and still ends up current.
        if (patch)
        {
            var wasmMaybe = InfrastructureExtensions.WasmRequest() ? await CookieService.GetOfflineConsent() : null;

            // Patch after any viewmodel that has been persisted
            // Specify NoCache=true in case offlineMode was requested
            var viewModelTmp = await ContentApiService.GetCurrentViewModel(relativeurl, wasmMaybe ?? false, true);

            ViewModel = viewModelTmp as T;

            State.Set(ViewModel);
        }
    }

    private PersistingComponentStateSubscription _subscription;

    /// <summary>
    /// Stores the model and its content type under fixed keys; SetState reads the model back under
    /// "CurrentViewModel".
    /// </summary>
    private Task PersistModels()
    {
        ApplicationState.PersistAsJson("CurrentViewModel", ViewModel);
        ApplicationState.PersistAsJson("CurrentType", ViewModel?.ContentType);
        return Task.CompletedTask;
    }
    /// <summary>
    /// Subclasses override this to change the metadata, and call the base to store it.
    /// </summary>
    public virtual void SetMetadata(MetadataState meta)
    {
        MetaState.Set(meta);
    }

    public void Dispose()
    {
        _subscription.Dispose();
    }
}
