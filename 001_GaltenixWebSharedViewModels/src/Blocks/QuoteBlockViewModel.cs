/*
 * Describes a quote block with a large text and a smaller text.
 */
namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class QuoteBlockViewModel : BlockBaseViewModel
    {
        public string LargeText { get; set; }
        public string Text { get; set; }
    }
}
