using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Vitec;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Microsoft.JSInterop;
using System.Collections.Generic;
using Galtenix.Web.Client.Store;

namespace Galtenix.Web.Client.Components.Blocks
{
    /// <summary>
    /// Loads published apartments into the shared state once, then shows them as image list or map
    /// and handles tag dialogs and area links.
    /// </summary>
    public class ApartmentListBlockBase : ComponentBase, IDisposable
    {
        [Inject] protected ApartmentsStateContainerService AptState { get; set; }

        [Inject] protected IApartmentService ApartmentService { get; set; }

        [Parameter]
        public ApartmentListBlockViewModel ViewModel { get; set; }

        /// <summary>
        /// Shows either list view of apartments or map view
        /// </summary>
        protected bool ShowImageList = true;

        /// <summary>
        /// set active tag
        /// </summary>
        public string ActiveTag { get; set; }

        /// <summary>
        /// set active tag description
        /// </summary>
        public string ActiveDescription { get; set; }

        ///<summary>
        /// Build an area link from current page
        ///</summary>
        public string GetAreaLink(string area)
        {
            // Removes a trailing slash so joining with "/" never doubles it; with no neighborhood
            // page the link starts with "/".
            var currentUrl = ViewModel.NeighborhoodPage?.Url?.TrimEnd('/');
            // Swedish letters are mapped to plain ones and spaces to dashes before escaping. For
            // example, "Östra Ås" becomes "Östra-As" then escaped, since only lowercase letters
            // are mapped.
            var normalized = Uri.EscapeDataString(area.Replace("å", "a").Replace("ä", "a").Replace("ö", "o").Replace(" ", "-").TrimStart('/'));
            string url = currentUrl + "/" + normalized;

            return url;
        }

        /// <summary>
        /// Shows tag description
        /// </summary>
        public void ShowDialog(string title)
        {
            ActiveTag = title;
            // When no tag matches, the previous description is kept while the title changes.
            var tag = ViewModel.Tags?.FirstOrDefault(t => t.Title == title);
            Console.WriteLine();
            if(tag != null)
            {
                ActiveDescription = tag.Description;
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // Subscribe to updates on the state container, if pages needs to listen on changes, f ex when filtered apartments has changed.
            // ListComponext that renders the list needs to listen on this so things are updated
            AptState.OnStateChange += ApartmentStateChanged;
            await base.OnInitializedAsync();
        }

        private void ApartmentStateChanged()
        {
            StateHasChanged();
        }

        void IDisposable.Dispose()
        {
            AptState.OnStateChange -= ApartmentStateChanged;
        }

        protected override async Task OnParametersSetAsync()
        {
            if (ViewModel == null)
            {
                return;
            }
            
            // Fetches only when the shared state is empty, so pages sharing the container don't
            // reload the data.
            if(AptState.ViewModel == default(ApartmentsState) || AptState?.ViewModel == default(ApartmentsState))
            {
                ApiResult<ApartmentsContainerModel> apiResult = await ApartmentService.GetApartments();

                // Set and update the global containe to share between pages
                AptState.SetPublished(apiResult);
            }
         
            // Initialize the slider
            _initSlider = true;
        }

        private bool _initSlider;

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (_initSlider)
            {
                _initSlider = false;
                await _js.InvokeVoidAsync("slider.initSlider", "rent-slider");
            }
        }


        [Inject] private IJSRuntime _js { get; set; }

        /// <summary>
        /// Sets view to Imagelist
        /// </summary>
        protected void SetImageListType()
        {
            ShowImageList = true;
        }

        /// <summary>
        /// Sets view to Tablelist
        /// </summary>
        protected async void SetTableListType()
        {
            ShowImageList = false;
            
            // The map script is loaded before the map is initialised because the init call depends
            // on it.
            await _js.InvokeVoidAsync("maps.loadScript");
            
            var apartmentsMapList = AptState.ViewModel.PublishedApartments;
            // The map always shows all published apartments, not the filtered ones.
            await _js.InvokeVoidAsync("maps.initMapAppartments", apartmentsMapList, "apartmentsmap", "SetSelectItem", "SetHoverItem", true);

            // Needed because async void work finishes outside Blazor's event handling, so the UI
            // would not refresh on its own.
            StateHasChanged();
        }

        /// <summary>
        /// Returns ordered tags from a list of tagnames
        /// </summary>
        protected List<string> GetTags(List<string> tags)
        {
            if(tags == null || ViewModel?.Tags == null)
            {
                return new List<string>();
            }

            // Keeps only names that exist as tags in the view model, dropping nulls, and sorts
            // them alphabetically.
            return tags
                .Where(tag => tag != null && ViewModel.Tags.Any(x => x?.Title == tag))
                .OrderBy(t => t)
                .ToList();
        }

        protected async void OnMouseOver(string objectId)
        {
            await _js.InvokeVoidAsync("maps.highlightMarker", objectId, true);
        }

        protected async void OnMouseOut(string objectId)
        {
            await _js.InvokeVoidAsync("maps.highlightMarker", objectId, false);
        }
    }
}
