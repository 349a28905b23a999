/*
 * Declares one synchronous method that returns a nonce as a string.
 */
using System.Text.Encodings.Web;

namespace Galtenix.Web.Client.Services
{
    public interface INonceService
    {
        string GetNonce();
    }

}
