/*
 * Holds two response shapes for a start flow. QrResponse carries an image, a token and an order
 * reference, and AuthResponse adds a QR start token and secret.
 */
namespace Galtenix.Web.Shared.ViewModels.Api
{
    public class QrResponse
    {
        public string Image { get; set; }
        public string AutoStartToken { get; set; }
        public string OrderRef { get; set; }
    }

    public class AuthResponse
    {
        public string OrderRef { get; set; }
        public string AutoStartToken { get; set; }
        public string QrStartToken { get; set; }
        public string QrStartSecret { get; set; }
    }
}
