/*
 * Carries a customer login outcome as a success flag plus an integer status.
 */
namespace Galtenix.Web.Shared.ViewModels.Api
{
    public class CustomerLoginResponse
    {
        public bool Success { get; set; }
        public int Status { get; set; }

    }
}
