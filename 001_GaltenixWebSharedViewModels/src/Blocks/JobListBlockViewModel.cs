/*
 * Describes a job list block that points to a job page link.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class JobListBlockViewModel : BlockBaseViewModel
    {

        public SimpleLinkItemViewModel Jobpage { get; set; }
    }
}
