/*
 * Shows two tabs, Returen first and then Tveta. Each tab pairs its own area map component with a
 * RecyclingGuideAreaMap that receives that tab's containers. The container lists come from one API
 * call made during initialisation, and the result is kept in a field so later GetContainers calls
 * on the same instance reuse it. Until that call completes, both area maps receive null containers
 * and so render without container panels. The IsBlock flag and the view model texts pass straight
 * through to both maps.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;

namespace Galtenix.Web.Client.Components.RecyclingGuide;

public class RecyclingGuideAreaMaps : ComponentBase
{
    [Parameter] public bool IsBlock { get; set; }
    [Parameter] public string? TvetaHeading { get; set; }
    [Parameter] public string? ReturenHeading { get; set; }
    [Parameter] public RecycleCentralAreaMapsBlockViewModel AreaMapsViewModel { get; set; } = null!;

    /// <summary>
    /// Filled from the API response in OnInitializedAsync; both stay null when the response has no
    /// model.
    /// </summary>
    protected List<SortContainer>? TvetaContainers { get; set; }
    protected List<SortContainer>? ReturenContainers { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Tab>(0);
        builder.AddAttribute(1, "Text", ReturenHeading);
        // Each tab's content is a RenderFragment that Tab renders; AreaMapsViewModel is
        // dereferenced here for the search text, so the parent must supply it.
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(tabBuilder =>
        {
            tabBuilder.OpenElement(3, "div");
            tabBuilder.AddAttribute(4, "class", "recyclingguideareamap returenareamap content-fullheight");
            tabBuilder.OpenComponent<RecyclingGuideReturenAreaMap>(5);
            tabBuilder.CloseComponent();
            tabBuilder.AddMarkupContent(6, "\n            ");
            tabBuilder.OpenComponent<RecyclingGuideAreaMap>(7);
            tabBuilder.AddAttribute(8, "SvgMap", "ReturenMap");
            tabBuilder.AddAttribute(9, "IsBlock", (bool?)IsBlock);
            tabBuilder.AddAttribute(10, "AreaMapsViewModel", AreaMapsViewModel);
            tabBuilder.AddAttribute(11, "SearchCentralText", AreaMapsViewModel.SearchReturenText);
            tabBuilder.AddAttribute(12, "Containers", ReturenContainers);
            tabBuilder.CloseComponent();
            tabBuilder.CloseElement();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(13, "\n");
        builder.OpenComponent<Tab>(14);
        builder.AddAttribute(15, "Text", TvetaHeading);
        builder.AddAttribute(16, "ChildContent", (RenderFragment)(tabBuilder =>
        {
            tabBuilder.OpenElement(17, "div");
            tabBuilder.AddAttribute(18, "class", "recyclingguideareamap tvetaareamap content-fullheight");
            tabBuilder.OpenComponent<RecyclingGuideTvetaAreaMap>(19);
            tabBuilder.CloseComponent();
            tabBuilder.AddMarkupContent(20, "\n        ");
            tabBuilder.OpenComponent<RecyclingGuideAreaMap>(21);
            tabBuilder.AddAttribute(22, "SvgMap", "TvetaMap");
            tabBuilder.AddAttribute(23, "IsBlock", (bool?)IsBlock);
            tabBuilder.AddAttribute(24, "AreaMapsViewModel", AreaMapsViewModel);
            tabBuilder.AddAttribute(25, "SearchCentralText", AreaMapsViewModel.SearchTvetaText);
            tabBuilder.AddAttribute(26, "Containers", TvetaContainers);
            tabBuilder.CloseComponent();
            tabBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }
    
    protected override async Task OnInitializedAsync()
    {
        var containers = await GetContainers();
        // A null result leaves both container lists null, which the area maps treat as having no
        // containers.
        if (containers != null)
        {
            TvetaContainers = containers.TvetaContainers;
            ReturenContainers = containers.ReturenContainers;
        }
        await base.OnInitializedAsync();
    }

    [Inject]
    private ICookieService CookieService { get; set; } = null!;

    [Inject]
    protected IApiRequestService<ApiManagementType> RequestService { get; set; } = null!;
    
    /// <summary>
    /// Holds the last non-null model; null means nothing has loaded yet, so a null response leads
    /// to a new request on the next call.
    /// </summary>
    private RecyclingGuideContainers? _containers;
    private async Task<RecyclingGuideContainers?> GetContainers()
    {
        if (_containers != null)
            return _containers;

        var result = await RequestService.GetAsync<RecyclingGuideContainers>("api/RecyclingGuide/GetContainers", false, JsonOptionsMode.None, false);
        // A null result, or a result without a model, leaves the cache null.
        _containers = result?.Model;
        // Queues a re-render now that the data has arrived.
        StateHasChanged();
        return _containers;
    }
}
