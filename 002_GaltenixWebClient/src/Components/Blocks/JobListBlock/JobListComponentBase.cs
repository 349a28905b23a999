using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Widgets.Jobs;

namespace Galtenix.Web.Client.Components.Blocks.JobListBlock;

/// <summary>
/// Loads the open jobs from the job API beside the vacancy route once, in the browser; Loaded is
/// set either way, and Offline tells why nothing came.
/// </summary>
public abstract class JobListComponentBase<TViewModel> : ComponentBase where TViewModel : BlockBaseViewModel
{
    public const string JobsRoute = "api/Jobs/GetVacancies";

    [Parameter]
    public TViewModel ViewModel { get; set; }

    [Inject]
    private IApiRequestService<DefaultApiType> RequestService { get; set; }

    protected bool Loaded;

    protected bool Offline;

    protected IEnumerable<JobListItem> Jobs { get; set; }

    protected override async Task OnInitializedAsync()
    {
        if (InfrastructureExtensions.WasmRequest())
        {
            var result = await RequestService.GetAsync<List<JobListItem>>(JobsRoute);
            Jobs = result?.Model;
            Offline = result?.Offline ?? false;
            Loaded = true;
        }
    }
}

public class SmallJobListBlockBase : JobListComponentBase<SmallJobListBlockViewModel>
{
}
