/*
 * Provides the client's response-status handler, whose not-found callback does nothing.
 */
using Galtenix.Web.Shared;

namespace Galtenix.Web.Client
{
    public class ClientResponseStatus : IResponseStatusHandler
    {
        public void HandleNotFound()
        {
        }
    }
}
