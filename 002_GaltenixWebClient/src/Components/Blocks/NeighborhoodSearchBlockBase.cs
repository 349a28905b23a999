using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Api;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class NeighborhoodSearchBlockBase : ComponentBase
    {
        [Inject] private IApiRequestService<ApiManagementType> RequestService { get; set; } = null!;
        [Parameter] public NeighborhoodSearchBlockViewModel ViewModel { get; set; } = null!;

        protected List<AddressWithArea> results = new List<AddressWithArea>();

        [Parameter]
        public string? SearchTerm { get; set; }

        [Parameter]
        public string? SelectedArea { get; set; }

        [Parameter]
        public bool ShowNoHitResult { get; set; }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        /// <summary>
        /// async void event handler; each keystroke sends a request and a reply for text that has
        /// since changed is ignored.
        /// </summary>
        public async void OnInput(ChangeEventArgs e)
        {

            if (e.Value == null || (e.Value != null && (string.IsNullOrEmpty(e.Value.ToString()))))
            {
                ClearSearch();

            }
            else
            {
                SearchTerm = e.Value.ToString()!;
                var term = SearchTerm;

                var response = await RequestService.GetAsync<List<AddressWithArea>>($"api/neighborhood/autocomplete/{Uri.EscapeDataString(term)}", false, JsonOptionsMode.None, false);
                if (term != SearchTerm)
                {
                    return;
                }

                // Reading Model assumes the response itself is not null.
                results = response.Model;
                ShowNoHitResult = false;
                if (results == null || !results.Any())
                {
                    // The no-hit flag is set here and cleared before each new result is applied.
                    ShowNoHitResult = true;
                }
                else if(results.Select(x=>x.Area).Distinct().Count() == 1) //if all results have same neighborhood link to neighborhood
                {
                    // All matches share one area, so that area is selected without changing the
                    // typed text.
                    SetActiveArea(results.FirstOrDefault()!, false);
                }
                else
                {
                    SelectedArea = "";
                }
            }
            StateHasChanged();
        }

        public void ClearSearch()
        {
            SearchTerm = "";
            results = new List<AddressWithArea>();
            SelectedArea = "";
            ShowNoHitResult = false;
            StateHasChanged();
        }

        /// <summary>
        /// Typing selects the area silently; a click also fills the box with the address and hides
        /// suggestions.
        /// </summary>
        public void SetActiveArea(AddressWithArea address, bool isClick)
        {
            SelectedArea = address.Area;
            //if clicked we want to fill the textbox and clear the suggestion list
            if (isClick) 
            { 
                SearchTerm = address.Address;
                results = new List<AddressWithArea>();
            }
        }
    }
}
