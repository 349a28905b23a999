namespace Galtenix.Web.Client.Components.Blocks
{
    public partial class ExpandableBlock : ExpandableBlockBase
    {
    }
}
