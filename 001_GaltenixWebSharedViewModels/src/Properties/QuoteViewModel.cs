/*
 * Quote text with its author, both nullable.
 */
namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class QuoteViewModel
    {
        public string? Quote { get; set; }
        public string? Author { get; set; }
    }

}
