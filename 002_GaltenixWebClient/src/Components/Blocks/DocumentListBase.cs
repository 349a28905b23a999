/*
 * Tracks which folder of a document list is shown, starting with the first folder's name and
 * switching when SetFolder is called.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Client.Components.Blocks;

public class DocumentListBase : ComponentBase
{
    [Parameter] public IEnumerable<FolderList>? FolderReferences { get; set; }

    [Parameter]
    public string? id { get; set; }

    public string? SelectedFolder { get; set; }

    protected override async Task OnInitializedAsync()
    {
        var defultActiveContent = FolderReferences?.FirstOrDefault();

        if (defultActiveContent != null)
        {
            SetFolder(defultActiveContent.Name);
        }
        await base.OnInitializedAsync();
    }
    /// <summary>
    /// Selection is by name, so folders that share a name are selected together.
    /// </summary>
    public void SetFolder(string name)
    {
        SelectedFolder = name;
        StateHasChanged();
    }
}
