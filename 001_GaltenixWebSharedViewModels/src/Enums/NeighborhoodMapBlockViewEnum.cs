/*
 * How a neighbourhood map block shows its areas: image, map or list.
 */
namespace Galtenix.Web.Shared.Enums
{
    public enum NeighborhoodMapBlockViewEnum
    {
        Png,
        Map,
        List
    }
}
