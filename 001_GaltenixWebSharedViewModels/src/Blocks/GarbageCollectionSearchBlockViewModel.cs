/*
 * Describes a garbage collection search block with a title, search text, and markup shown when
 * nothing matches.
 */
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class GarbageCollectionSearchBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public string SearchText { get; set; }
        public MarkupString NoHitText { get; set; }
    }
}
