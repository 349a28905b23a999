/*
 * Describes a small job list block with empty-state text, a title, and links to a job page and a
 * job list page.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class SmallJobListBlockViewModel : BlockBaseViewModel
    {
        public string EmptyText { get; set; }

        public string Title { get; set; }
        public SimpleLinkItemViewModel Jobpage { get; set; }
        public SimpleLinkItemViewModel JobListpage { get; set; }
    }
}
