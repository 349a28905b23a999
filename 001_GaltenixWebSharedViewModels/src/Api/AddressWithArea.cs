/*
 * Carries an address string paired with the area it belongs to.
 */
namespace Galtenix.Web.Shared.ViewModels.Api
{
    public class AddressWithArea
    {
        public string Address { get; set; }
        public string Area { get; set; }
    }
}
