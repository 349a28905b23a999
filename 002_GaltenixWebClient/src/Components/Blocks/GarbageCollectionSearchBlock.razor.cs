using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Api;

namespace Galtenix.Web.Client.Components.Blocks
{
    public partial class GarbageCollectionSearchBlock : GarbageCollectionSearchBlockBase
    {
    }
}
