/*
 * Decides whether a dynamic form field is shown by testing its conditions against the current form
 * values, and formats the same inputs as debug text. DisplayField combines the per-condition
 * results with And or Or and inverts them for hidden fields. MeetsCondition sends each operator to
 * ValueIsEmpty, ValueContains or ValueEquals, and each of those treats string lists apart from
 * other values, which are read through ToString.
 */
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Extensions;

public static class DynamicFormExtensions
{
    /// <summary>
    /// Joins the form values as key:value with '|' and writes each condition as
    /// FieldName:Operator:Value after the field's Condition and ConditionalDisplay settings.
    /// </summary>
    public static string ConditionDebug(this FormBlockBaseViewModel vm, IDictionary<string, object> formValues)
    {
        var conditions = string.Empty;
        if (vm.Conditions != null)
        {
            conditions = string.Join('|', vm.Conditions.Select(x => $"{x.FieldName}:{x.Operator}:{x.Value}"));
        }
        return $"FieldName: {vm.FieldName} \nFormModel: {string.Join('|',formValues.Keys.Select(x=> x+":"+ DebugString(formValues[x])))} " +
               $"\nConditions: {vm.Condition} {vm.ConditionalDisplay} {conditions}";
    }

    private static string DebugString(object o)
    {
        if (o == null) { return "[null]"; }

        if (o is IEnumerable<string> list)
        {
            return list.Any() ? String.Join(';', list) : "[empty]";
        }

        return o.ToString();
    }


    /// <summary>
    /// A null field, or one with no conditions, is always shown. A null Condition falls back to the
    /// enum's default value, and every value other than And takes the Or branch.
    /// </summary>
    public static bool DisplayField(this FormBlockBaseViewModel field, IDictionary<string, object> formValues)
    {
        if (field?.Conditions == null || !field.Conditions.Any()) return true;

        bool meetsCondition = false;
        if (field.Condition.GetValueOrDefault() == Shared.ViewModels.Properties.ConditionalType.And)
        {
            meetsCondition = true;
            foreach (var fieldCondition in field.Conditions)
            {
                // Under And, a field absent from formValues fails its condition; under Or below,
                // it is just skipped.
                if (!formValues.TryGetValue(fieldCondition.FieldName, out var value) ||
                    !MeetsCondition(fieldCondition.Operator, fieldCondition.Value, value))
                {
                    meetsCondition = false;
                    break;
                }
            }
        }
        else
        {
            foreach (var fieldCondition in field.Conditions)
            {
                if (formValues.TryGetValue(fieldCondition.FieldName, out var value))
                {
                    if (MeetsCondition(fieldCondition.Operator, fieldCondition.Value, value))
                    {
                        meetsCondition = true;
                        break;
                    }
                }
            }
        }

        // Hide inverts the result. For example, And on fields a and b with b missing gives false,
        // so a Hide field is shown.
        switch (field.ConditionalDisplay)
        {
            case Shared.ViewModels.Properties.ConditionalDisplayType.Hide:
                return !meetsCondition;
            default:
                return meetsCondition;
        }
    }

    /// <summary>
    /// Unknown operators never match.
    /// </summary>
    private static bool MeetsCondition(Shared.ViewModels.Properties.ConditionalOperatorType op, string condition, object formValue)
    {
        switch (op)
        {
            case Shared.ViewModels.Properties.ConditionalOperatorType.Empty:
                return ValueIsEmpty(formValue);
            case Shared.ViewModels.Properties.ConditionalOperatorType.NotEmpty:
                return !ValueIsEmpty(formValue);
            case Shared.ViewModels.Properties.ConditionalOperatorType.Contains:
                return ValueContains(formValue, condition);
            case Shared.ViewModels.Properties.ConditionalOperatorType.NotContains:
                return !ValueContains(formValue, condition);
            case Shared.ViewModels.Properties.ConditionalOperatorType.Equals:
                return ValueEquals(formValue, condition);
            case Shared.ViewModels.Properties.ConditionalOperatorType.NotEquals:
                return !ValueEquals(formValue, condition);
            default:
                return false;
        }
    }


    /// <summary>
    /// Null, a list with no items, or text that is null or empty counts as empty; whitespace does
    /// not.
    /// </summary>
    private static bool ValueIsEmpty(object value)
    {
        if (value == null) return true;

        if (value is IEnumerable<string> list)
        {
            return !list.Any();
        }

        return string.IsNullOrEmpty(value.ToString());
    }

    /// <summary>
    /// A list matches when one whole item equals the condition, ignoring case. Other values match
    /// on a case-insensitive substring, so 'abc' contains 'B'.
    /// </summary>
    private static bool ValueContains(object value, string condition)
    {
        if (value == null) return false;
        if (value is IEnumerable<string> list)
        {
            return list.Any(x => x.Equals(condition, System.StringComparison.InvariantCultureIgnoreCase));
        }

        return value.ToString().Contains(condition, System.StringComparison.InvariantCultureIgnoreCase);
    }

    private static bool ValueEquals(object value, string condition)
    {
        // A missing value equals only a null or empty condition.
        if (value == null)
        {
            return string.IsNullOrEmpty(condition);
        }

        if (value is IEnumerable<string> list)
        {
            // For a list, the condition is read as comma-separated entries, not trimmed, and every
            // list item must be one of them, compared case-sensitively. ['a','b'] against 'a,b,c'
            // is true and ['a','d'] is false. An empty list matches only a condition with no
            // entries.
            var conditionList = condition.Split(',', System.StringSplitOptions.RemoveEmptyEntries).ToList();
            if (conditionList.Any() && !list.Any()) return false;

            return list.All(x => conditionList.Contains(x));
        }

        // Scalars compare the whole text, ignoring case.
        return value.ToString().Equals(condition, System.StringComparison.InvariantCultureIgnoreCase);
    }
}
