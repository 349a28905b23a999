/*
 * Minimal content shape made of a name and an array of content type strings.
 */
namespace Galtenix.Web.Shared.ViewModels
{
    public class ContentBaseViewModel
    {
        public string[] ContentType { get; set; }
        public string Name { get; set; }
    }
}
