/*
 * Renders a filtered, paged news or press list from a state object that subclasses supply through
 * ListState, and hands every category, paging and type action to abstract or virtual members. Each
 * render reads the state again and draws the category buttons, a "shown of total" line, the
 * NewsList component, and then either an offline note or a more button. News and Press hook
 * StateChanged to their state containers, so changes in a service's state redraw the list.
 * BuildFilterButton writes each button into its own render fragment.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Components.News;
using Galtenix.Web.Client.Store;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Components.Widgets;

/// <summary>
/// The list of a news list page: a category filter (unless the page hides it), the items through
/// NewsList, and a button that loads the next page while fewer items than the total are shown.
/// News and Press supply the state and the actions of their services.
/// </summary>
public abstract class NewsPressListBase : ComponentBase
{
    [Parameter]
    public NewsListPageViewModel ViewModel { get; set; }

    /// <summary>
    /// May be null; the list then renders only the title and an empty filter wrapper.
    /// </summary>
    protected abstract NewsPressState ListState { get; }

    protected abstract string ListType { get; }

    protected abstract string OfflineMessage { get; }

    /// <summary>
    /// The value a category is selected by.
    /// </summary>
    protected abstract string CategoryKey(CategoryModel category);

    /// <summary>
    /// Toggles one category, or clears the selection for null.
    /// </summary>
    protected abstract Task ToggleCategory(CategoryModel category);

    protected abstract Task NextPage();

    /// <summary>
    /// Room for filters of the subclass before the category filter.
    /// </summary>
    protected virtual void BuildTypeFilter(RenderTreeBuilder builder)
    {
    }

    protected void StateChanged()
    {
        // The event may come from outside the renderer's context, so the redraw goes through
        // InvokeAsync and the task is discarded.
        _ = InvokeAsync(StateHasChanged);
    }

    protected void BuildFilterButton(RenderTreeBuilder builder, string text, bool selected, Func<Task> onClick)
    {
        // Sequence numbers restart at 0 because each call writes into the fragment builder passed
        // to it, not into the outer tree.
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "type", "button");
        builder.AddAttribute(2, "class", "btn btn-filter" + (selected ? " active" : string.Empty));
        builder.AddAttribute(3, "aria-pressed", selected ? "true" : "false");
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
        builder.AddContent(5, text);
        builder.CloseElement();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var state = ListState;
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12 newslist");
        if (!string.IsNullOrEmpty(ViewModel?.Title))
        {
            builder.OpenElement(2, "h1");
            builder.AddContent(3, ViewModel.Title);
            builder.CloseElement();
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "newslist__filter");
        BuildTypeFilter(builder);
        // The filter is left out only when ViewModel explicitly sets HideFilter, or when the state
        // has no categories; a null ViewModel does not hide it.
        if (ViewModel?.HideFilter != true && state?.Categories?.Any() == true)
        {
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "newslist__categories");
            // "Alla" is active when the selection is null or empty, and its click calls
            // ToggleCategory with null.
            builder.AddContent(8, filter => BuildFilterButton(filter, "Alla", state.SelectedCategories?.Any() != true, () => ToggleCategory(null)));
            foreach (var category in state.Categories)
            {
                // Selection is worked out before the lambda. For example, with selected keys
                // {"3"}, a News category with Id 3 is active, because News keys by Id while Press
                // keys by Name.
                var selected = state.SelectedCategories?.Contains(CategoryKey(category)) == true;
                builder.AddContent(9, filter => BuildFilterButton(filter, category.Name, selected, () => ToggleCategory(category)));
            }
            builder.CloseElement();
        }
        builder.CloseElement();

        if (state != null)
        {
            builder.OpenElement(10, "p");
            builder.AddAttribute(11, "class", "newslist__total text-sm");
            // With 9 items loaded and Total 25 this reads "Visar 9 av 25"; a null ListItems counts
            // as 0.
            builder.AddContent(12, $"Visar {state.ListItems?.Count() ?? 0} av {state.Total}");
            builder.CloseElement();

            builder.OpenComponent<NewsList>(13);
            builder.AddAttribute(14, "ListItems", state.ListItems);
            builder.AddAttribute(15, "ListType", ListType);
            builder.AddAttribute(16, "Loading", state.Loading);
            builder.CloseComponent();

            // The offline note replaces the more button only when no items are loaded; when
            // offline with items loaded, the more-button check below still runs.
            if (state.Offline && state.ListItems?.Any() != true)
            {
                builder.OpenElement(17, "p");
                builder.AddMarkupContent(18, "<i class=\"icon-offline\"></i> ");
                builder.AddContent(19, OfflineMessage);
                builder.CloseElement();
            }
            else if ((state.ListItems?.Count() ?? 0) < state.Total)
            {
                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "newslist__more text-center");
                builder.OpenElement(22, "button");
                builder.AddAttribute(23, "type", "button");
                builder.AddAttribute(24, "class", "btn btn-primary");
                // While state.Loading is true the button is disabled, so clicking it then does not
                // call NextPage.
                builder.AddAttribute(25, "disabled", state.Loading);
                builder.AddAttribute(26, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NextPage));
                builder.AddContent(27, "Visa fler");
                builder.CloseElement();
                builder.CloseElement();
            }
        }
        builder.CloseElement();
    }
}
