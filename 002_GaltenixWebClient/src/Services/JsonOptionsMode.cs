using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Unicode;

namespace Galtenix.Web.Client.Services;

public enum JsonOptionsMode
{
    /// <summary>
    /// First member, so it is the enum's zero default.
    /// </summary>
    None,
    Default,
    Page,
    MinimalPage,
    /// <summary>
    /// A page read in the browser.
    /// </summary>
    Wasm,
    /// <summary>
    /// A page read while prerendering on the server.
    /// </summary>
    Server
}
