/*
 * Renders a search box that passes the typed text to a parent through OnSubmit and OnClear, and
 * shows suggestions from the autocomplete API below the box when AutoFilter is off. Typing goes
 * through OnChange, where empty text clears the box and AutoFilter submits on every change.
 * Otherwise OnChange requests suggestions and applies them only if the text has not changed in the
 * meantime. The whole box disappears while the shared offline state reports offline, and each
 * change of that state triggers a re-render until Dispose unsubscribes.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Api;

namespace Galtenix.Web.Client.Components.Widgets.Search
{
    public class SearchInput : ComponentBase, IDisposable
    {
        [Parameter] public EventCallback<string> OnSubmit { get; set; }
        [Parameter] public EventCallback<String> OnClear { get; set; }
        [Parameter] public bool AutoFilter { get; set; }
        [Parameter] public string InitialQuery { get; set; }
        [Parameter] public string PlaceHolder { get; set; } = "Skriv vad du letar efter.";
        [Parameter] public string Id { get; set; } = "SearchInput";
        [Inject] private OfflineStateContainerService OfflineState { get; set; }
        [Inject] private IApiRequestService<ApiManagementType> _clientFactory { get; set; }

        /// <summary>
        /// The close icon is hidden while the term is null or empty.
        /// </summary>
        private bool IsHidden => string.IsNullOrEmpty(searchTerm);

        private string searchTerm;

        /// <summary>
        /// The list is kept across requests, so a response with no model leaves the previous
        /// suggestions in place.
        /// </summary>
        protected List<AutoComplete> results = new List<AutoComplete>();

        /// <summary>
        /// It is set to "hasautocomplete" when suggestions exist and emptied on clear. The
        /// suggestion list is shown or hidden only through this class, since ClearSearch does not
        /// empty results.
        /// </summary>
        private string AutoCompleteClass;

        /// <summary>
        /// The element reference capture fills this during rendering, so it points at the input
        /// only after the first render. FocusAsync and ClearSearch rely on it.
        /// </summary>
        public ElementReference searchInput;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (OfflineState?.ViewModel?.Offline == true)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-12 searchwrapper d-print-none");

            builder.OpenElement(2, "input");
            builder.AddAttribute(3, "type", "text");
            builder.AddAttribute(4, "id", Id);
            builder.AddAttribute(5, "autocomplete", "off");
            builder.AddAttribute(6, "class", "search");
            builder.AddAttribute(7, "placeholder", PlaceHolder);
            // oninput calls OnChange on every keystroke, while the onchange binder and the value
            // attribute keep searchTerm and the element in step. SetUpdatesAttributeName tells the
            // renderer that the browser changes value.
            builder.AddAttribute(8, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnChange));
            // onkeypress passes the key code, and OnKeyDown submits only for Enter or NumpadEnter.
            builder.AddAttribute(9, "onkeypress", EventCallback.Factory.Create<KeyboardEventArgs>(this, OnKeyDown));
            builder.AddAttribute(10, "value", BindConverter.FormatValue(searchTerm));
            builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, value => searchTerm = value, searchTerm));
            builder.SetUpdatesAttributeName("value");
            builder.AddElementReferenceCapture(12, value => searchInput = value);
            builder.CloseElement();
            builder.AddMarkupContent(13, "\n        ");

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", "icons");

            builder.OpenElement(16, "i");
            builder.AddAttribute(17, "class", "icon-close " + (IsHidden ? "hidden" : ""));
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ClearSearch));
            builder.AddAttribute(19, "aria-label", "Stäng");
            builder.CloseElement();
            builder.AddMarkupContent(20, "\n            ");

            builder.OpenElement(21, "i");
            builder.AddAttribute(22, "class", "icon-search");
            builder.AddAttribute(23, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Submit));
            builder.AddAttribute(24, "aria-label", "Sök");
            builder.CloseElement();

            builder.CloseElement();

            if (!AutoFilter)
            {
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "autocomplete " + AutoCompleteClass);
                builder.OpenElement(27, "div");
                builder.OpenElement(28, "ul");
                builder.AddAttribute(29, "class", "searchresult text-sm");
                foreach (var result in results)
                {
                    builder.OpenElement(30, "li");
                    // The foreach variable is a fresh copy on each pass, so each list item submits
                    // its own query.
                    builder.AddAttribute(31, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnQueryClick(result.Query)));
                    builder.AddContent(32, result.Query);
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            // A non-empty InitialQuery is submitted once at startup, before the offline
            // subscription is added.
            if (!string.IsNullOrEmpty(InitialQuery))
            {
                searchTerm = InitialQuery;
                await OnSubmit.InvokeAsync(searchTerm);
            }
            OfflineState.OnStateChange += OfflineStateChanged; 
        }

        private void OfflineStateChanged()
        {
            base.StateHasChanged();
        }

        public void Dispose()
        {
            OfflineState.OnStateChange -= OfflineStateChanged;
        }

        public async Task OnKeyDown(KeyboardEventArgs e)
        {
            if (e.Code == "Enter" || e.Code == "NumpadEnter")
            {
                await Submit();
            }
        }

        /// <summary>
        /// The handler is bound as a plain action, so the render caused by the event happens when
        /// it reaches its first await. The later StateHasChanged calls are what make the fetched
        /// suggestions visible.
        /// </summary>
        public async void OnChange(ChangeEventArgs e)
        {
            searchTerm = e.Value?.ToString();
            if(e.Value == null || (e.Value != null && string.IsNullOrEmpty(e.Value.ToString())))
            {
                await ClearSearch();
            }
            else if(AutoFilter == true)
            {
                await Submit();
            }
            else
            {
                // The typed text is escaped before it is appended to the path.
                var term = searchTerm;
                var response = await _clientFactory.GetAsync<List<AutoComplete>>("api/search/getautocomplete/" + Uri.EscapeDataString(term));
                // This drops a stale response. If the user typed "ab" and then "abc" before the
                // "ab" reply arrived, searchTerm is "abc" and the reply is ignored.
                if (term != searchTerm)
                {
                    return;
                }
                if (response?.Model != null)
                {
                    results = response.Model;
                }

                // The CSS class decides whether the suggestion box is shown; it is set before the
                // render below.
                if (results.Any())
                {
                    AutoCompleteClass = "hasautocomplete";
                }
                else
                {
                    AutoCompleteClass = "";
                }
                StateHasChanged();
            }
        }

        async Task Submit()
        {

            await OnSubmit.InvokeAsync(searchTerm);
        }

        async void OnQueryClick(string query)
        {
            await OnSubmit.InvokeAsync(query);
            await ClearSearch();
        }

        /// <summary>
        /// OnClear runs and the input regains focus before the term and the suggestion class are
        /// reset, and then StateHasChanged renders the empty box.
        /// </summary>
        async Task ClearSearch()
        {
            await OnClear.InvokeAsync();
            await searchInput.FocusAsync();
            searchTerm = "";
            AutoCompleteClass = "";
            StateHasChanged();
        }

        public ValueTask FocusAsync()
        {
            return searchInput.FocusAsync();
        }
    }
}
