/*
 * Fetches one forum's questions during initialization from api/kundo/get/{ForumId}, adding the
 * sort filter when one is set, and exposes them as Questions.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class KundoBlockSmallBase : ComponentBase
    {
        [Inject] private IApiRequestService<ApiManagementType> RequestService { get; set; } = null!;
        [Parameter] public KundoBlockSmallViewModel ViewModel { get; set; } = null!;
        public List<KundoQuestion>? Questions = new List<KundoQuestion>();

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
            var uri = $"api/kundo/get/{ViewModel.ForumId}";
            if (!string.IsNullOrEmpty(ViewModel.Filter))
            {
                uri += $"?sort={ViewModel.Filter}";
            }
            var qs = await RequestService.GetAsync<List<KundoQuestion>>(uri, false, JsonOptionsMode.Default, false);
            // Questions becomes null when the reply or its model is null, so the markup sees
            // either null or a list, possibly empty.
            Questions = qs?.Model;
      }
    }
}
