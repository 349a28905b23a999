/*
 * Option with a nullable description and value, used by the select and choice list
 * OptionCollection properties.
 */
using System.ComponentModel.DataAnnotations;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class Option
    {
        public string? Description { get; set; }

        public string? Value { get; set; }
    }
}
