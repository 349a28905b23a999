/*
 * Backs the folder document list block with its view model and a per-instance 32-hex-digit element
 * id.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks;

public class FolderDocumentListBlockBase : ComponentBase
{
    [Parameter] public FolderDocumentListBlockViewModel ViewModel { get; set; } = null!;

    protected string id = GetId();

    protected static string GetId()
    {
        return Guid.NewGuid().ToString("N");
    }
}
