using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Client.Components.Blocks
{
    public partial class FolderDocumentListBlock : FolderDocumentListBlockBase
    {
    }
}
