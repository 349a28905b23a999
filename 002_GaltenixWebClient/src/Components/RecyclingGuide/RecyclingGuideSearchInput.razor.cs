/*
 * Renders the recycling guide's text input with clear and search icons and up to three
 * autocomplete suggestions. Typing three or more characters runs a search through the service and
 * fills the suggestions with distinct result names. Enter, the search icon or a clicked suggestion
 * passes a term to the parent through OnSubmit and then clears the input. On initialization it
 * loads all data if the shared state is uninitialized, and it submits InitialQuery when one is
 * given. It re-renders on offline state changes, and Dispose removes that subscription.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Galtenix.Web.Client.Services;

namespace Galtenix.Web.Client.Components.RecyclingGuide
{
    public class RecyclingGuideSearchInput:ComponentBase, IDisposable
    {
        [Parameter] public EventCallback<string> OnSubmit { get; set; }
        [Parameter] public string InitialQuery { get; set; }
        /// <summary>
        /// Default placeholder text, used when the parent does not set PlaceHolder.
        /// </summary>
        [Parameter] public string PlaceHolder { get; set; } = "Skriv vad du letar efter.";

        private string searchTerm;
        
        [Inject] private OfflineStateContainerService OfflineState { get; set; }
        [Inject] public IRecyclingGuideService RecyclingGuideService { get; set; }
        [Inject] protected RecyclingGuideStateContainerService RecyclingGuideState { get; set; }
        protected List<string> autocompleteResult = new List<string>();
        private string AutoCompleteClass;

        /// <summary>
        /// The close icon gets the hidden class whenever the term is null or empty.
        /// </summary>
        private bool IsHidden => string.IsNullOrEmpty(searchTerm);
        public ElementReference searchInput;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-12 searchwrapper d-print-none");
            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", "text");
            builder.AddAttribute(4, "class", "search");
            builder.AddAttribute(5, "placeholder", PlaceHolder);
            // The input event drives autocomplete on every keystroke, while the change binder
            // further down writes the final value back to searchTerm.
            builder.AddAttribute(6, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChange));
            builder.AddAttribute(7, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyDown));
            builder.AddAttribute(8, "value", BindConverter.FormatValue(searchTerm));
            builder.AddAttribute(9, "onchange", EventCallback.Factory.CreateBinder(this, value => searchTerm = value, searchTerm));
            // Tells the renderer that the browser updates "value" itself, so the diff does not
            // treat user typing as a stale attribute.
            builder.SetUpdatesAttributeName("value");
            // The captured reference is what ClearSearch and FocusAsync use to move focus back to
            // the input.
            builder.AddElementReferenceCapture(10, reference => searchInput = reference);
            builder.CloseElement();

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "icons");
            builder.OpenElement(14, "i");
            builder.AddAttribute(15, "class", "icon-close " + (IsHidden ? "hidden" : ""));
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearSearch));
            builder.AddAttribute(17, "aria-label", "Stäng");
            builder.CloseElement();

            builder.OpenElement(19, "i");
            builder.AddAttribute(20, "class", "icon-search");
            builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
            builder.AddAttribute(22, "aria-label", "Sök");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(24, "div");
            // Because autocompleteResult is reassigned only to new lists, the Total fallback takes
            // effect only if the list is null.
            var hasAutocomplete = autocompleteResult?.Any() ?? RecyclingGuideState.ViewModel.Total > 0;
            builder.AddAttribute(25, "class", "col-12 result autocomplete " + (hasAutocomplete ? "hasautocomplete" : ""));
            if (autocompleteResult?.Any() ?? false)
            {
                builder.OpenElement(26, "ul");
                builder.AddAttribute(27, "class", "recyclingguide-result-list");
                // Suggestions stay in the markup but are hidden while the shared state has no
                // current query.
                builder.AddAttribute(28, "hidden", string.IsNullOrEmpty(RecyclingGuideState.ViewModel.CurrentQuery));
                foreach (var resultItem in autocompleteResult)
                {
                    builder.OpenElement(29, "li");
                    // A foreach variable is fresh on each pass, so each list item submits its own
                    // suggestion text.
                    builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnQueryClick(resultItem)));
                    builder.AddContent(31, resultItem);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // A null state or a false Initialized both count as uninitialized and trigger loading
            // of all items before any query is submitted.
            if (!RecyclingGuideState?.ViewModel?.Initialized ?? true)
            {
                await RecyclingGuideService.GetAll();
            }
            if (!string.IsNullOrEmpty(InitialQuery))
            {
                searchTerm = InitialQuery;
                // The parent receives InitialQuery as if the user had submitted it; the page
                // component uses this to rerun the stored query.
                await OnSubmit.InvokeAsync(searchTerm);
            }
            OfflineState.OnStateChange += OfflineStateChanged;

        }

        private void OfflineStateChanged()
        {
            StateHasChanged();
        }

        public void Dispose()
        {
            if (OfflineState != null)
            {
                OfflineState.OnStateChange -= OfflineStateChanged;
            }
        }

        public async Task OnKeyDown(KeyboardEventArgs e)
        {
            // Compares physical key codes, so both the main Enter key and the keypad Enter submit.
            if(e.Code == "Enter" || e.Code == "NumpadEnter")
            {
                await Submit();
            }
        }
        public async void OnChange(ChangeEventArgs e)
        {
            searchTerm = e.Value?.ToString();
            // An emptied input clears both the service's search and the local suggestions, and
            // then stops.
            if (string.IsNullOrEmpty(searchTerm)){
                RecyclingGuideService.ClearSearch();
                ClearSearch();
                return;
            }
            // Terms shorter than three characters do nothing: "pl" stops here, while "pla"
            // searches.
            if (searchTerm.Length < 3) return;
            
            // Searches with false, whereas the page component's DoSearch passes true for a
            // submitted term.
            await RecyclingGuideService.Search(searchTerm, false);

            // When a search returns no items, the previous suggestions are left as they were.
            if (RecyclingGuideState?.ViewModel?.SearchResult?.Count > 0)
            {
                // For example, names [A, A, B, C, D] give the suggestions [A, B, C].
                autocompleteResult = RecyclingGuideState.ViewModel.SearchResult.Select(x => x.Name).Distinct().Take(3).ToList();
                StateHasChanged();
            }

        }
        /// <summary>
        /// Submits the current term, even when it is empty, and clears the input only after the
        /// parent's callback has finished.
        /// </summary>
        private async Task Submit()
        {
            await OnSubmit.InvokeAsync(searchTerm);
            ClearSearch();
        }
        private async void OnQueryClick(string query)
        {
            await OnSubmit.InvokeAsync(query);
            ClearSearch();
        }
        /// <summary>
        /// Resets the term and suggestions, puts focus back in the input and forces a re-render so
        /// the close icon and list update.
        /// </summary>
        private void ClearSearch()
        {
            searchInput.FocusAsync();

            searchTerm = "";
            AutoCompleteClass = "";
            autocompleteResult = new List<string>();
            StateHasChanged();
        }
        /// <summary>
        /// Lets a parent move focus to the input through a component reference.
        /// </summary>
        public ValueTask FocusAsync()
        {
            return searchInput.FocusAsync();
        }
    }
}
