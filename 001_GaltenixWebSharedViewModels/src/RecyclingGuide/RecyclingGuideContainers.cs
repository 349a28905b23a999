/*
 * Groups sort containers into two lists, ReturenContainers and TvetaContainers. Each SortContainer
 * has a name, a value string and its list of SortType entries.
 */
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Shared.ViewModels.RecyclingGuide
{
    public class RecyclingGuideContainers
    {
        public List<SortContainer> ReturenContainers { get; set; }
        public List<SortContainer> TvetaContainers { get; set; }
    }

    public class SortContainer
    { 
    public string ContainerName { get; set; }
    public string ContainerValue { get; set; }
    public List<SortType> SortTypes { get; set; }

    }

}
