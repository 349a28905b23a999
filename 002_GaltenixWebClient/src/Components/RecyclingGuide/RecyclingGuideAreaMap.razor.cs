/*
 * Renders the container side panel and the map controls for one recycling area map. After each
 * render that has containers, it passes the container data to the JavaScript function
 * recycleareamap.initContainers. When used as a block with containers, it first builds one
 * deduplicated, name-sorted sort type list from all containers and renders it as a list. It then
 * renders a symbol list for every container, holding that container's own sort types. Static
 * fullscreen and zoom button markup follows the panel. It re-renders on the shared recycling guide
 * state's change event, subscribing on initialisation and unsubscribing on dispose.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;

namespace Galtenix.Web.Client.Components.RecyclingGuide;

public class RecyclingGuideAreaMap : ComponentBase, IDisposable
{
    [Parameter] public bool? IsBlock { get; set; }

    /// <summary>
    /// Sort types for the block list; when IsBlock is true and Containers is non-empty,
    /// BuildRenderTree replaces this value with a list derived from Containers.
    /// </summary>
    [Parameter] public List<SortType>? SortTypes { get; set; }

    [Parameter] public List<SortContainer>? Containers { get; set; }

    [Parameter] public string? SvgMap { get; set; }

    [Parameter] public string? SearchCentralText { get; set; }

    [Parameter] public RecycleCentralAreaMapsBlockViewModel AreaMapsViewModel { get; set; } = null!;

    [Inject] public IJSRuntime jsRuntime { get; set; } = null!;

    [Inject] public IRecyclingGuideService RecyclingGuideService { get; set; } = null!;

    [Inject] protected RecyclingGuideStateContainerService RecyclingGuideState { get; set; } = null!;

    /// <summary>
    /// A per-instance 32-character hex Guid, used in the containerlist- element id so that several
    /// map instances on one page get distinct ids.
    /// </summary>
    protected string id = GetId();

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", "ContainerLists");
        builder.AddAttribute(2, "class", "containerlists");

        // The block list renders only when IsBlock is explicitly true and at least one container
        // exists; a null IsBlock counts as false.
        if (IsBlock == true && Containers != null && Containers.Count > 0)
        {
            // Flattens every container's sort types. For example, containers holding [Papper,
            // Glas] and [Glas, Metall] give Glas, Metall, Papper: DistinctBy keeps the first item
            // per name, and OrderBy then sorts by name.
            var allSortTypes = Containers.Select(x => x.SortTypes).SelectMany(x => x);
            if (allSortTypes != null && allSortTypes.Any())
                SortTypes = allSortTypes.DistinctBy(x => x.SortTypeName).OrderBy(x => x.SortTypeName).ToList();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "id", "ContainerListsToggle");
            builder.AddAttribute(5, "class", "showcontainers");
            builder.OpenElement(6, "h4");
            builder.AddContent(7, AreaMapsViewModel.ShowContainersText);
            builder.CloseElement();
            builder.AddMarkupContent(8, "\n\n                <i class=\"icon-arrow-left hide-icon\" role=\"button\" tabindex=\"0\" aria-label=\"Stäng\"></i>\n                <i class=\"icon-close hide-icon\" role=\"button\" tabindex=\"0\" aria-label=\"Stäng\"></i>");
            builder.CloseElement();
            builder.AddMarkupContent(9, "\n            ");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "containers");
            builder.AddAttribute(12, "id", "containerlist-" + id);
            builder.OpenElement(13, "h3");
            builder.AddContent(14, SearchCentralText);
            builder.CloseElement();
            builder.AddMarkupContent(15, "\n                ");
            builder.OpenElement(16, "ul");
            builder.AddAttribute(17, "class", "containers-list vscroll vscroll__shadow");
            if (SortTypes != null)
            {
                foreach (var sortType in SortTypes)
                {
                    // The same sequence numbers repeat on each loop pass, which Blazor allows;
                    // with no keys set, the diff matches list items by position.
                    builder.OpenElement(18, "li");
                    builder.AddAttribute(19, "class", "fraktionssymbol");
                    // data-symbol carries the lower-cased SortTypeValue, the same value that names
                    // the symbol image.
                    builder.AddAttribute(20, "data-symbol", sortType.SortTypeValue.ToLower());
                    builder.OpenElement(21, "img");
                    builder.AddAttribute(22, "width", "50");
                    builder.AddAttribute(23, "height", "50");
                    builder.AddAttribute(24, "data-src", GetImage(sortType.SortTypeValue.ToLower()));
                    builder.AddAttribute(25, "class", "lazyimage lazyload");
                    builder.CloseElement();
                    builder.AddMarkupContent(26, "\n                                ");
                    builder.AddContent(27, sortType.SortTypeName);
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        if (Containers != null && Containers.Count > 0)
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "symbollists");
            foreach (var container in Containers)
            {
                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "symbollist");
                // Element ids are built from ContainerValue, so containers with equal values
                // produce duplicate val- and close- ids.
                builder.AddAttribute(32, "id", "val-" + container.ContainerValue);
                builder.OpenElement(33, "div");
                builder.AddAttribute(34, "class", "symbollist-container");
                builder.OpenElement(35, "i");
                builder.AddAttribute(36, "id", "close-" + container.ContainerValue);
                builder.AddAttribute(37, "class", "icon-close");
                builder.AddAttribute(38, "role", "button");
                builder.AddAttribute(39, "tabindex", "0");
                builder.AddAttribute(40, "aria-label", "Stäng");
                builder.CloseElement();
                builder.AddMarkupContent(41, "\n\n\n                        ");
                builder.OpenElement(42, "ul");
                // Each container lists only its own sort types, unsorted and in the order the
                // container holds them, unlike the merged block list above.
                foreach (var sortType in container.SortTypes)
                {
                    builder.OpenElement(43, "li");
                    builder.OpenElement(44, "img");
                    builder.AddAttribute(45, "width", "50");
                    builder.AddAttribute(46, "height", "50");
                    builder.AddAttribute(47, "data-src", GetImage(sortType.SortTypeValue));
                    builder.AddAttribute(48, "loading", "lazy");
                    builder.AddAttribute(49, "class", "lazyimage lazyload");
                    builder.CloseElement();
                    builder.AddMarkupContent(50, "\n                                    ");
                    builder.AddContent(51, sortType.SortTypeName);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        // Closes the ContainerLists div; the fullscreen and zoom markup below are its siblings and
        // render whatever Containers holds.
        builder.CloseElement();
        builder.AddMarkupContent(52, "\n");
        builder.AddMarkupContent(53, "<div class=\"fullscreenbutton\" role=\"button\" aria-label=\"Aktivera och inaktivera helskärmsvy\" title=\"Aktivera och inaktivera helskärmsvy\"><div class=\"img\"></div></div>\n\n\n");
        builder.AddMarkupContent(54, "<div class=\"zoombuttons\" data-control-width=\"40\" data-control-height=\"81\"><div class=\"zoombuttons-container\" draggable=\"false\"><div id=\"zoominbutton\" class=\"zoombutton zoomin\" role=\"button\" aria-label=\"Zooma in\" title=\"Zooma in\"><div class=\"img\"></div></div>\n        <div class=\"buttondivider\"></div>\n        <div id=\"zoomoutbutton\" class=\"zoombutton zoomout zoomactive\" role=\"button\" aria-label=\"Zooma ut\" title=\"Zooma ut\"><div class=\"img\"></div></div></div></div>");
    }

    protected static string GetId()
    {
        return Guid.NewGuid().ToString("N");
    }

    /// <summary>
    /// Builds the symbol image path from the value lower-cased with invariant culture; a null image
    /// gives an empty file name, /images/recyclingguide/fraktionssymboler/.svg.
    /// </summary>
    private string GetImage(string? image)
    {
        return $"/images/recyclingguide/fraktionssymboler/{image?.ToLowerInvariant()}.svg";
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // Re-renders when the shared guide state changes; the handler is removed on dispose.
        RecyclingGuideState.OnStateChange += OnStateChange;
    }

    /// <summary>
    /// Runs after every render, not only the first, so the JavaScript call repeats each time the
    /// component renders with containers; JS interop serialises Containers as the argument.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        if (Containers != null && Containers.Count > 0)
            await jsRuntime.InvokeVoidAsync("recycleareamap.initContainers", Containers);
    }

    private void OnStateChange()
    {
        // Re-renders only when WasmRequest returns true; otherwise this component ignores the
        // state change.
        if (InfrastructureExtensions.WasmRequest()) StateHasChanged();
    }

    void IDisposable.Dispose()
    {
        // Removes the handler added in OnInitializedAsync, so the shared state no longer calls
        // into this component once Blazor disposes it.
        RecyclingGuideState.OnStateChange -= OnStateChange;
    }
}
