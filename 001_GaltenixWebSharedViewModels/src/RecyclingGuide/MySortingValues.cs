/*
 * Texts for a sorting section: a heading, rich text, a separate rich EmptyText and a plain
 * CentralText string.
 */
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.RecyclingGuide
{
    public class MySortingValues
    {
        public string Heading { get; set; }
        public XHtmlString Text { get; set; }
        public XHtmlString EmptyText { get; set; }
        public string CentralText { get; set; }

    }
}
