/*
 * Base shape for form field blocks. It holds a required flag, a label, a field name, an error
 * message, and conditions that control whether the field is shown.
 */
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Collections;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class FormBlockBaseViewModel : BlockBaseViewModel
    {
        public bool Required { get; set; }
        public string Label { get; set; }
        public string FieldName { get; set; }
        /// <summary>
        /// Starts as a fixed Swedish required-field message until a caller overwrites it.
        /// </summary>
        public string ErrorMessage { get; set; } = "Fältet är obligatoriskt";
        public IEnumerable<ConditionViewModel> Conditions { get; set; }
        public ConditionalDisplayType? ConditionalDisplay { get; set; }
        public ConditionalType? Condition { get; set; }
    }
}
