/*
 * Passes the ErrorModel parameter to HandleError once during initialization, after awaiting the
 * base initializer; HandleError returns an already completed task.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Shared;

public class ErrorComponent : ComponentBase
{
    [Parameter]
    public ErrorModel ViewModel { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        await HandleError(ViewModel);
    }

    public Task HandleError(ErrorModel error)
    {
        return Task.CompletedTask;
    }
}
