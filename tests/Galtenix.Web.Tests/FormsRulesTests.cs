/*
 * Unit checks of two rule sets. DisplayField decides, from a dictionary of the other fields'
 * values, whether a conditional field shows. Each condition tests one named value with an
 * operator, And or Or combines the conditions, and Hide inverts the result. FormsApi.MissingFields
 * takes a form block's JSON and a posted form collection. It returns the labels of required fields
 * that were left empty or unchecked.
 */
using ContentHost;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Forms;
using Galtenix.Web.Shared.ViewModels.Properties;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Primitives;
using System.Text.Json.Nodes;

namespace Galtenix.Web.Tests;

/// <summary>
/// When a form field shows (its conditions on the other fields' values), and which required
/// fields the host finds missing in a post.
/// </summary>
public class FormsRulesTests
{
    /// <summary>
    /// Builds the conditional field under test. Its own name plays no part in the conditions.
    /// </summary>
    private static DynamicFormTextFieldBlockViewModel Field(ConditionalType type, ConditionalDisplayType display, params ConditionViewModel[] conditions) =>
        new() { FieldName = "telefon", Condition = type, ConditionalDisplay = display, Conditions = conditions };

    /// <summary>
    /// One condition on a named value. The value defaults to empty, which is what Empty and
    /// NotEmpty use.
    /// </summary>
    private static ConditionViewModel On(string field, ConditionalOperatorType op, string value = "") => new() { FieldName = field, Operator = op, Value = value };

    /// <summary>
    /// Text values: Empty needs the exact empty string, so a single space counts as filled.
    /// Contains ignores case, as with VÄRME found in Fjärrvärme. Equals ignores case but needs the
    /// whole text, so Telefonen does not equal telefon.
    /// </summary>
    [Theory]
    [InlineData(ConditionalOperatorType.Empty, "", "", true)]
    [InlineData(ConditionalOperatorType.Empty, " ", "", false)]
    [InlineData(ConditionalOperatorType.NotEmpty, "x", "", true)]
    [InlineData(ConditionalOperatorType.Contains, "Fjärrvärme", "VÄRME", true)]
    [InlineData(ConditionalOperatorType.NotContains, "El", "värme", true)]
    [InlineData(ConditionalOperatorType.Equals, "Telefon", "telefon", true)]
    [InlineData(ConditionalOperatorType.Equals, "Telefonen", "telefon", false)]
    [InlineData(ConditionalOperatorType.NotEquals, "epost", "telefon", true)]
    public void EachOperatorOnText(ConditionalOperatorType op, string value, string condition, bool shown)
    {
        var field = Field(ConditionalType.And, ConditionalDisplayType.Show, On("val", op, condition));
        Assert.Equal(shown, field.DisplayField(new Dictionary<string, object> { ["val"] = value }));
    }

    /// <summary>
    /// Chosen lists: Empty holds for no choices. Contains needs an item equal to the value ignoring
    /// case, not a substring, so telefonnummer fails. Equals reads the value as a comma list and
    /// holds when something is chosen and every choice is in it. So a,b passes against a,b,c, while
    /// a,d and an empty list fail.
    /// </summary>
    [Theory]
    [InlineData(ConditionalOperatorType.Empty, new string[0], "", true)]
    [InlineData(ConditionalOperatorType.Contains, new[] { "a", "telefon" }, "TELEFON", true)]
    [InlineData(ConditionalOperatorType.Contains, new[] { "telefonnummer" }, "telefon", false)]
    [InlineData(ConditionalOperatorType.Equals, new[] { "a", "b" }, "a,b,c", true)]
    [InlineData(ConditionalOperatorType.Equals, new[] { "a", "d" }, "a,b,c", false)]
    [InlineData(ConditionalOperatorType.Equals, new string[0], "a", false)]
    public void EachOperatorOnChoices(ConditionalOperatorType op, string[] chosen, string condition, bool shown)
    {
        var field = Field(ConditionalType.And, ConditionalDisplayType.Show, On("val", op, condition));
        Assert.Equal(shown, field.DisplayField(new Dictionary<string, object> { ["val"] = chosen.ToList() }));
    }

    [Fact]
    public void AndNeedsEveryConditionOrAnyAndHideInverts()
    {
        // Here the telefon condition holds and felanmalan fails, since arende is faktura. No value
        // named saknas exists.
        var values = new Dictionary<string, object> { ["kontaktsatt"] = new List<string> { "telefon" }, ["arende"] = "faktura" };
        var telefon = On("kontaktsatt", ConditionalOperatorType.Contains, "telefon");
        var felanmalan = On("arende", ConditionalOperatorType.Equals, "felanmalan");
        var missing = On("saknas", ConditionalOperatorType.Empty);

        // With one condition failing, And hides the field, while Or shows it because one condition
        // passes.
        Assert.False(Field(ConditionalType.And, ConditionalDisplayType.Show, telefon, felanmalan).DisplayField(values));
        Assert.True(Field(ConditionalType.Or, ConditionalDisplayType.Show, telefon, felanmalan).DisplayField(values));
        // A key absent from the values fails even the Empty test, so the field hides under And and
        // under Or alike.
        Assert.False(Field(ConditionalType.And, ConditionalDisplayType.Show, telefon, missing).DisplayField(values));
        Assert.False(Field(ConditionalType.Or, ConditionalDisplayType.Show, missing).DisplayField(values));
        // Hide inverts the result: the failing And shows the field, and the passing Or hides it.
        Assert.True(Field(ConditionalType.And, ConditionalDisplayType.Hide, telefon, felanmalan).DisplayField(values));
        Assert.False(Field(ConditionalType.Or, ConditionalDisplayType.Hide, telefon).DisplayField(values));
        // With no conditions, And under Hide shows the field, so an empty And counts as unmet.
        Assert.True(Field(ConditionalType.And, ConditionalDisplayType.Hide).DisplayField(values));
    }

    [Fact]
    public void HostFindsEmptyRequiredFieldsAndUncheckedBoxes()
    {
        // The last item is required but has no field name, so it never comes back as missing.
        var block = (JsonObject)JsonNode.Parse("""
            { "formItemsContentArea": [
                { "fieldName": "namn", "label": "Namn", "required": true },
                { "fieldName": "villkor", "label": "Villkor", "required": true },
                { "fieldName": "bilaga", "label": "Bilaga", "required": true },
                { "fieldName": "epost", "label": "E-post" },
                { "label": "Skicka", "required": true } ] }
            """)!;
        // namn is filled, and villkor is posted as False, which counts as unchecked. bilaga is not
        // posted at all. epost is empty but not required.
        var form = new FormCollection(new Dictionary<string, StringValues> { ["namn"] = "Anna", ["villkor"] = "False", ["epost"] = "" });

        // Missing labels come back in the block's order, so Villkor comes before Bilaga.
        Assert.Equal(new[] { "Villkor", "Bilaga" }, FormsApi.MissingFields(block, form));
        // With all three required fields posted and villkor True, nothing is missing.
        Assert.Empty(FormsApi.MissingFields(block, new FormCollection(new Dictionary<string, StringValues> { ["namn"] = "Anna", ["villkor"] = "True", ["bilaga"] = "a.txt" })));
    }
}
