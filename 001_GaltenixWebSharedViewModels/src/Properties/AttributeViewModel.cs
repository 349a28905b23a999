/*
 * Name and value pair of strings.
 */
namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class AttributeViewModel
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
