/*
 * Status levels that API info messages can carry.
 */
namespace Galtenix.Web.Shared.ViewModels.Api
{
    public enum InfoStatus
    {
        Complete,
        Information,
        Warning
    }
}
