/*
 * Enums for forms: the operators and And/Or joining of conditional rules, whether a rule shows or
 * hides a field, input kinds and button kinds.
 */
namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public enum ConditionalOperatorType
    {
        Empty,
        NotEmpty,
        Contains,
        NotContains,
        Equals,
        NotEquals
    }

    public enum ConditionalType
    {
        And,
        Or
    }

    public enum ConditionalDisplayType
    {
        Show,
        Hide
    }

    public enum InputFieldType
    {
        Text,
        Number,
        Email,
        Tel,
        Date
    }

    public enum ButtonType
    {
        Submit,
        Reset,
        Button
    }
}
