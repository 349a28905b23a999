using Microsoft.AspNetCore.Components;
using System;
using System.Threading.Tasks;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Pages;

namespace Galtenix.Web.Client.Pages
{
    public class StartPageBase : PageComponentBase<StartPageViewModel>
    {
        [Inject]
        private IApiRequestService<DefaultApiType> _apiRequestService { get; set; }

        public bool IsLocal = true;
        /// <summary>
        /// The page renders again once the locality answer has arrived, and an unparsable
        /// answer sets IsLocal to false.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            if (InfrastructureExtensions.WasmRequest())
            {
                _ = bool.TryParse(await _apiRequestService.GetStringAsync("api/localization/islocalarea"), out IsLocal);
            }
            
            await base.OnInitializedAsync();
        }
    }
}
