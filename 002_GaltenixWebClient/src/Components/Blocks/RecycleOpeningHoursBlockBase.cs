/*
 * Fetches opening hours for a recycle centre block from one of two endpoints, chosen by the
 * full-version flag, and formats day times for the markup. Loading is true while the fetch runs.
 * Only a non-null model is stored, so a failed request leaves both results null.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Blocks;

public class RecycleOpeningHoursBlockBase : ComponentBase
{
    [Parameter]
    public RecycleOpeningHoursBlockViewModel? ViewModel { get; set; }

    [Inject]
    private IApiRequestService<ApiManagementType> RequestService { get; set; } = default!;

    protected RecycleOpenHoursViewModel? OpeningHours { get; set; }
    protected NewOpenHoursResponse? NewOpenHours { get; set; }

    protected bool Loading { get; set; } = false;
    protected string GetOpenHoursString(NewOpenHoursDayDetailsModel details)
    {
        // Null details or an equal open and close time render as the fixed closed text; otherwise
        // each time is formatted as hh.mm and joined with a hyphen.
        if (details is null || (details.Open == details.Close && details.Close == details.Open))
        {
            return "stängt";
        }
        return $"{details.Open:hh\\.mm}-{details.Close:hh\\.mm}";
    }
    protected override async Task OnInitializedAsync()
    {
        Loading = true;
        await base.OnInitializedAsync();

        // A null flag counts as false and uses the basic endpoint.
        if (ViewModel!.ShowFullVersion != null && ViewModel.ShowFullVersion.Value == true)
        {
            var response = await RequestService.GetAsync<NewOpenHoursResponse>($"api/v2/openinghours/GetOpeningHoursExtended/{ViewModel.ContentLink.Id}");
            if (response != null && response.Model != null)
            {
                NewOpenHours = response.Model;
            }
        }
        else
        {
            var response = await RequestService.GetAsync<RecycleOpenHoursViewModel>($"api/recycleopeninghours/GetOpeningHours/{ViewModel.ContentLink.Id}");
            if (response != null && response.Model != null)
            {
                OpeningHours = response.Model;
            }
        }

        Loading = false;
    }
    /// <summary>
    /// Null or empty text gives the fallback; either value is cast to MarkupString, so it renders
    /// as raw HTML.
    /// </summary>
    protected static MarkupString SafeText(string text, string fallback)
    {
        return string.IsNullOrEmpty(text) ? (MarkupString)fallback : (MarkupString)text;
    }
}
