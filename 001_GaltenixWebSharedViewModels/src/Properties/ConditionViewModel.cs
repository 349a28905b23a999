/*
 * Condition made of a field name, a value and a ConditionalOperatorType operator.
 */
namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class ConditionViewModel
    {
        public string FieldName { get; set; }

        public string Value { get; set; }

        public ConditionalOperatorType Operator { get; set; }
    }
}
