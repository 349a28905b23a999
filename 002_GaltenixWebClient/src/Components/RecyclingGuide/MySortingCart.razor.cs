/*
 * Shows the user's saved sorting items as a table inside one tab per central recycling place, and
 * lets them remove items one by one or all at once. SetViewModel joins the saved entries from
 * MySortingState with the search results in RecyclingGuideState and builds the private Cart
 * snapshot that BuildRenderTree draws. Removing an item takes two steps: a click marks the row in
 * removingItems so it renders with a "removing" class, and the row's transitionend event then
 * deletes it from the sorting state. The component subscribes to MySortingState.OnStateChange, so
 * every state change rebuilds the snapshot and re-renders, until Dispose unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Components.Shared;
using Galtenix.Web.Client.Components.Widgets;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.RecyclingGuide;

namespace Galtenix.Web.Client.Components.RecyclingGuide;

public class MySortingCart : ComponentBase, IDisposable
{
    /// <summary>
    /// Snapshot rebuilt whole by SetViewModel. Centrals supplies the tab labels, and Items supplies
    /// the rows that every tab shows.
    /// </summary>
    private class Cart
    {
        public List<string> Centrals { get; set; }

        public List<CartItemViewModel> Items { get; set; }
    }

    private class CartItemViewModel
    {
        public int Id { get; set; }

        public string ProductName { get; set; }

        public string CategoryName { get; set; }

        public string CategoryValue { get; set; }

        public string CategoryId { get; set; }

        public string ContainerReturen { get; set; }

        public string ContainerTveta { get; set; }

        /// <summary>
        /// Keyed by central name with the parenthesised suffix already cut off by
        /// RemoveParenthesis, so callers must pass the trimmed name.
        /// </summary>
        public ILookup<string, string> ContainerByPlace { get; set; }


        public string GetContainer(string place)
        {
            // The lookup indexer returns an empty sequence for an unknown place, so a missing
            // place gives "-" rather than an exception.
            return ContainerByPlace[place].FirstOrDefault() ?? "-";
        }
    }

    /// <summary>
    /// Sequence numbers are fixed constants so the diff can match frames across renders. Inside the
    /// loops the same numbers repeat on every iteration.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "bg-gray my-sorting content-fullheight");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "container-xxl sorting-cart");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "row");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-12 col-lg-8 offset-lg-2 offset-md-0");

        builder.OpenElement(8, "nav");
        builder.AddAttribute(9, "class", "tab-nav-container");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "list-holder");
        builder.OpenElement(12, "ul");
        builder.AddAttribute(13, "class", "row");
        builder.OpenElement(14, "li");
        builder.AddAttribute(15, "class", "col back-link ");
        builder.OpenElement(16, "a");
        builder.AddAttribute(17, "class", "arrow-link");
        builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, BackClick));
        builder.AddMarkupContent(19, "<span class=\"arrow-link__text\"><span class=\"icon-arrow-dash-left\"></span><span class=\"back-text\">Tillbaka</span></span>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(20, "\n\n                ");

        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "iconheader");
        if (MySortingValues?.Heading != null)
        {
            builder.OpenElement(23, "h2");
            builder.AddContent(24, MySortingValues.Heading);
            builder.CloseElement();
        }

        if (MySortingValues?.Text != null)
        {
            builder.OpenComponent<XHtmlStringComponent>(25);
            builder.AddAttribute(26, "ViewModel", MySortingValues.Text);
            builder.CloseComponent();
        }

        builder.AddMarkupContent(27, "<span></span>");
        builder.CloseElement();

        // Null when ViewModel or Items is null, so GetValueOrDefault turns that case into 0 and
        // the empty-text branch is taken.
        var count = ViewModel?.Items?.Count;
        if (count.GetValueOrDefault() > 0)
        {
            if (MySortingValues?.CentralText != null)
            {
                builder.OpenElement(28, "p");
                builder.AddAttribute(29, "class", "text-bold");
                builder.AddContent(30, MySortingValues.CentralText);
                builder.CloseElement();
            }

            builder.OpenComponent<Tabs>(31);
            builder.AddAttribute(32, "NavTop", true);
            builder.AddAttribute(33, "CssClass", "sorting-cart");
            builder.AddAttribute(34, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                // Each central becomes one tab, and each tab lists the full Items list; rows are
                // not filtered per central.
                foreach (var central in ViewModel.Centrals)
                {
                    tabsBuilder.OpenComponent<Tab>(35);
                    tabsBuilder.AddAttribute(36, "Text", central);
                    tabsBuilder.AddAttribute(37, "ChildContent", (RenderFragment)(tabBuilder =>
                    {
                        tabBuilder.OpenElement(38, "div");
                        tabBuilder.AddAttribute(39, "class", "table-container");
                        tabBuilder.OpenElement(40, "table");
                        tabBuilder.AddMarkupContent(41, "<thead><tr><th>Produkt</th>\n                                                <th class=\"d-none d-md-table-cell\">Kategori</th>\n                                                <th class=\"container\">Container</th>\n                                                <th></th></tr></thead>\n                                        ");
                        tabBuilder.OpenElement(42, "tbody");
                        foreach (var item in ViewModel.Items)
                        {
                            tabBuilder.OpenElement(43, "tr");
                            // The "removing" class lets CSS start a transition. When that
                            // transition finishes, the handler on the next line performs the real
                            // deletion.
                            tabBuilder.AddAttribute(44, "class", GetClassName(item.Id, item.CategoryName));
                            // The foreach variable is fresh on each iteration, so each row's
                            // lambda deletes its own item.
                            tabBuilder.AddAttribute(45, "ontransitionend", EventCallback.Factory.Create<EventArgs>(this, () => DeleteItem(item)));

                            tabBuilder.OpenElement(46, "td");
                            tabBuilder.AddContent(47, item.ProductName);
                            tabBuilder.AddMarkupContent(48, "\n                                                        ");
                            tabBuilder.OpenElement(49, "small");
                            tabBuilder.AddAttribute(50, "class", "d-block d-md-none");
                            tabBuilder.OpenElement(51, "span");
                            tabBuilder.AddAttribute(52, "class", "gray");
                            tabBuilder.AddContent(53, item.CategoryName);
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                            tabBuilder.AddMarkupContent(54, "\n                                                    ");

                            tabBuilder.OpenElement(55, "td");
                            tabBuilder.AddAttribute(56, "class", "d-none d-md-table-cell");
                            tabBuilder.AddContent(57, item.CategoryName);
                            tabBuilder.CloseElement();
                            tabBuilder.AddMarkupContent(58, "\n                                                    ");

                            tabBuilder.OpenElement(59, "td");
                            tabBuilder.OpenElement(60, "span");
                            tabBuilder.AddAttribute(61, "class", "fraktionssymbol");
                            // The lowercased category value becomes the SVG file name that
                            // GetFraktionssymbol inserts into the background-image style.
                            tabBuilder.AddAttribute(62, "style", GetFraktionssymbol(item.CategoryValue.ToLower()));
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();
                            tabBuilder.AddMarkupContent(63, "\n                                                    ");

                            tabBuilder.OpenElement(64, "td");
                            tabBuilder.AddAttribute(65, "class", "text-right");
                            tabBuilder.OpenElement(66, "a");
                            // Only marks the row for animation; the item stays in the sorting
                            // state until transitionend fires on the row.
                            tabBuilder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AnimateDeleteItem(item.Id, item.CategoryName)));
                            tabBuilder.AddMarkupContent(68, "<i class=\"icon-close\" role=\"button\" tabindex=\"0\" aria-label=\"Ta bort\"></i>");
                            tabBuilder.CloseElement();
                            tabBuilder.CloseElement();

                            tabBuilder.CloseElement();
                        }

                        tabBuilder.CloseElement();
                        tabBuilder.AddMarkupContent(69, "\n                                        ");

                        tabBuilder.OpenElement(70, "tfoot");
                        tabBuilder.OpenElement(71, "tr");
                        tabBuilder.OpenElement(72, "td");
                        tabBuilder.AddAttribute(73, "colspan", "4");
                        tabBuilder.AddAttribute(74, "class", "text-right");
                        tabBuilder.OpenElement(75, "small");
                        tabBuilder.OpenElement(76, "a");
                        tabBuilder.AddAttribute(77, "class", "delete");
                        tabBuilder.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteAllItems));
                        tabBuilder.AddContent(79, "Rensa alla (");
                        // Shows the total number of items, which is the same in every tab.
                        tabBuilder.AddContent(80, ViewModel?.Items?.Count);
                        tabBuilder.AddContent(81, ")");
                        tabBuilder.CloseElement();
                        tabBuilder.CloseElement();
                        tabBuilder.CloseElement();
                        tabBuilder.CloseElement();
                        tabBuilder.CloseElement();

                        tabBuilder.CloseElement();
                        tabBuilder.CloseElement();
                    }));
                    tabsBuilder.CloseComponent();
                }
            }));
            builder.CloseComponent();
        }
        else if (MySortingValues?.EmptyText != null)
        {
            builder.OpenComponent<XHtmlStringComponent>(82);
            builder.AddAttribute(83, "ViewModel", MySortingValues.EmptyText);
            builder.CloseComponent();
        }

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Supplied by the parent; the back link invokes it with false.
    /// </summary>
    [Parameter] public EventCallback<bool> ShowCart { get; set; }

    [Parameter] public MySortingValues MySortingValues { get; set; }

    [Inject] public IMySortingService MySortingService { get; set; }

    [Inject] protected MySortingStateContainerService MySortingState { get; set; }

    [Inject] public IRecyclingGuideService RecyclingGuideService { get; set; }

    [Inject] protected RecyclingGuideStateContainerService RecyclingGuideState { get; set; }


    /// <summary>
    /// Null until SetViewModel finds both sources, which makes the component render the empty text.
    /// </summary>
    private Cart ViewModel { get; set; }

    /// <summary>
    /// Rows mid-animation, keyed by Id and CategoryName, which is the pair GetClassName compares
    /// against.
    /// </summary>
    private readonly HashSet<CartItem> removingItems = new();

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        SetViewModel();

        // Subscribed after the first build, so later state changes trigger a rebuild. Dispose
        // removes the handler.
        MySortingState.OnStateChange += OnStateChange;
    }

    private void SetViewModel()
    {
        // An early return keeps whatever ViewModel was set before, or leaves it null on first
        // load.
        if (RecyclingGuideState.ViewModel?.AllSearchResult == null)
        {
            return;
        }

        if (MySortingState?.ViewModel?.SavedItems == null)
        {
            return;
        }

        // A lookup rather than a dictionary, because several search results can share one Id with
        // different sort types.
        var dict = RecyclingGuideState.ViewModel.AllSearchResult.ToLookup(c => c.Id, c => c);


        // Tab names are the distinct central place texts across all search results, trimmed at
        // '('. The order follows their first appearance.
        var centrals = RecyclingGuideState.ViewModel.AllSearchResult.SelectMany(x => x.SortPlaces)
            .Where(p => p.Icon == "central")
            .Select(x => RemoveParenthesis(x.PlaceText))
            .Distinct()
            .ToList();


        CartItemViewModel? GetItem(int id, string category)
        {
            // A saved entry matches a result with its Id whose SortTypeValue equals the saved
            // category string.
            var item = dict[id].FirstOrDefault(x => x.SortAs?.SortTypeValue == category);
            if (item == null)
            {
                return null;
            }

            // Builds this item's own place-to-container map, using the same trimming as the tab
            // names so the keys line up.
            var places = item.SortPlaces.Where(x => x.Icon == "central").ToLookup(p => RemoveParenthesis(p.PlaceText), p => p.Container);
            return new CartItemViewModel()
            {
                ProductName = item.Name,
                CategoryName = item.SortAs.SortTypeName,
                CategoryValue = item.SortAs.SortTypeValue,
                CategoryId = item.SortAs.SortTypeValue,
                Id = item.Id,
                ContainerByPlace = places
            };
        }


        // Keeps the order of SavedItems and silently drops saved entries with no matching search
        // result.
        var items = MySortingState.ViewModel.SavedItems.Select(x => GetItem(x.Id, x.Category)).Where(i => i != null).ToList();

        ViewModel = new Cart
        {
            Items = items,
            Centrals = centrals
        };
    }

    private static string? RemoveParenthesis(string text)
    {
        // For example, "Central A (north)" gives index 10, and the result is "Central A " with the
        // trailing space kept. A '(' at index 0, no '(' at all, or null text all return the input
        // unchanged.
        var index = text?.IndexOf('(') ?? -1;
        return index > 0 ? text[..index] : text;
    }

    private async Task BackClick()
    {
        await ShowCart.InvokeAsync(false);
    }

    private async Task DeleteItem(CartItemViewModel? id)
    {
        Console.WriteLine("[SortCart] transition endend");
        // The state entry is deleted by Id and CategoryId, which holds the sort type value used to
        // match saved items. The animation marker was added with CategoryName, so the two keys
        // differ.
        var remove = new CartItem(id.Id, id.CategoryId);
        // This relies on CartItem equality to find the marker added by AnimateDeleteItem.
        removingItems.Remove(new CartItem(id.Id, id.CategoryName));
        // Deleting raises OnStateChange, which rebuilds the cart without this row.
        await MySortingState.DeleteItem(remove);
    }

    private async Task DeleteAllItems()
    {
        Console.WriteLine("[SortCart] delete all");
        await MySortingState.ClearItems();
    }


    private string GetClassName(int item, string category)
    {
        // Returns "removing" while the Id and category pair is in removingItems, otherwise an
        // empty class.
        return removingItems.Any(x => x.Id == item && x.Category == category) ? "removing" : "";
    }


    private void AnimateDeleteItem(int item, string category)
    {
        Console.WriteLine($"[SortCart] animate delete {item} {category}");
        removingItems.Add(new CartItem(item, category));
    }

    private void OnStateChange()
    {
        Console.WriteLine("[SortCart] statechanged");
        // Rebuild before StateHasChanged so the render sees the new items.
        SetViewModel();
        StateHasChanged();
    }

    public void Dispose()
    {
        // Without this, the state container keeps a reference to this disposed component and keeps
        // calling it.
        MySortingState.OnStateChange -= OnStateChange;
    }

    private string GetFraktionssymbol(string fraktion)
    {
        // For example, the value "metal" gives the URL
        // /images/recyclingguide/fraktionssymboler/metal.svg.
        return $"background-image: url('/images/recyclingguide/fraktionssymboler/{fraktion}.svg')";
    }
}
