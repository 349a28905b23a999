/*
 * Link with a URL, a name and an extra text string.
 */
namespace Galtenix.Web.Shared.ViewModels
{
    public class TextLinkViewModel
    {
        public string Url { get; set; }

        public string Name { get; set; }

        public string Text { get; set; }
    }
}
