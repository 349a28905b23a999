using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Client.Components.Blocks
{
    public partial class CustomerServiceInfoBlock : CustomerServiceInfoBlockBase
    {
    }
}
