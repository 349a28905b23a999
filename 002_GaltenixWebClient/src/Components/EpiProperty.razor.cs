/*
 * Declares a component with no parameters, state or rendering of its own.
 */
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Client.Components;

public class EpiProperty : ComponentBase
{
}
