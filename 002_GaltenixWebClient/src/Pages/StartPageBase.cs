using Microsoft.AspNetCore.Components;
using System;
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
        /// Async void: the base call runs before the locality answer arrives, and an unparsable
        /// answer sets IsLocal to false.
        /// </summary>
        protected override async void OnInitialized()
        {
            if (InfrastructureExtensions.WasmRequest())
            {
                _ = bool.TryParse(await _apiRequestService.GetStringAsync("api/localization/islocalarea"), out IsLocal);
            }
            
            base.OnInitialized();
        }
    }
}
