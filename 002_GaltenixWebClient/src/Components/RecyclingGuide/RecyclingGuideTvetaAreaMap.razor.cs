using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Client.Components.RecyclingGuide
{
    public partial class RecyclingGuideTvetaAreaMap : ComponentBase
    {
        /// <summary>
        /// Empty constructor, as for the Returen map beside it.
        /// </summary>
        public RecyclingGuideTvetaAreaMap()
        {

        }
    }
}
