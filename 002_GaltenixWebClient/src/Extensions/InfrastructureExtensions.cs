using System.Runtime.InteropServices;

namespace Galtenix.Web.Client.Extensions
{
    public static class InfrastructureExtensions
    {
        /// <summary>
        /// Returns true only for Web Assembly version of the website
        /// </summary>
        public static bool WasmRequest()
        {
            // Checks the process architecture, which is Wasm only when running in the browser
            // runtime.
            return RuntimeInformation.OSArchitecture == Architecture.Wasm;
        }
    }
}
