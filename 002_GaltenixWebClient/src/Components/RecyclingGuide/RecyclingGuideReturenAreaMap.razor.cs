/*
 * Declares an empty Blazor component class with only a parameterless constructor.
 */
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Client.Components.RecyclingGuide
{
    public partial class RecyclingGuideReturenAreaMap:ComponentBase
    {
        public RecyclingGuideReturenAreaMap()
        {

        }
    }
}
