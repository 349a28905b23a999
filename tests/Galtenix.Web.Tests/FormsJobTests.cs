/*
 * Fills in and posts the contact and moving-notice forms in the shared browser, then reads what
 * the host stored. Each post lands in a folder under the fixture's submissions folder, named with
 * the form id between dashes. The folder holds submission.json and any uploaded file. The contact
 * test covers a conditional field, required-field messages, an upload, a value taken from the
 * query string, and a post without that value. The BankID test signs through the other-device QR
 * flow.
 */
using System.Text.Json.Nodes;
using OpenQA.Selenium;

namespace Galtenix.Web.Tests;

/// <summary>
/// A dynamic form checks its required fields, shows a field only while its condition holds,
/// posts the fields and a file to the host and thanks the visitor; a form that asks for BankID
/// posts once the order is signed. The CMS's own form shows in a frame that fits it.
/// </summary>
[Collection(SiteCollection.Name)]
public class FormsJobTests(SiteFixture site)
{
    /// <summary>
    /// The form block's send button, used for both contact posts.
    /// </summary>
    private static readonly By Submit = By.XPath("//div[contains(@class,'formblock')]//button[normalize-space()='Skicka']");

    private JsonNode Submission(string formId)
    {
        // Takes the newest folder for the form id by creation time, so after a second post in the
        // same run that post is the one read.
        var folder = Directory.GetDirectories(site.SubmissionsFolder, $"*-{formId}-*").OrderBy(Directory.GetCreationTimeUtc).Last();
        return JsonNode.Parse(File.ReadAllText(Path.Combine(folder, "submission.json")))!;
    }

    [Fact]
    public void FormChecksRequiredFieldsAndPostsWithFile()
    {
        site.Open("/kontakt/?stationid=105", By.Id("namn")).SendKeys("Anna Berg");
        // Waits until the form frame on the page has grown past 200 pixels high.
        site.WaitUntil(d => d.FindElement(By.Id("form__803")).Size.Height > 200);

        // The phone field is absent until phone is chosen as the contact way. Choosing e-mail
        // removes it again.
        Assert.Empty(site.Driver.FindElements(By.Id("telefon")));
        site.Click(By.Id("kontaktsatt-telefon"));
        site.WaitFor(By.Id("telefon"));
        site.Click(By.Id("kontaktsatt-epost"));
        site.WaitUntil(d => d.FindElements(By.Id("telefon")).Count == 0);

        // Posted with the message empty and the terms unchecked, the form must show both
        // required-field messages.
        site.Click(Submit);
        site.WaitUntil(d => d.FindElements(By.ClassName("validation-message")).Any(m => m.Text == "Skriv ditt meddelande"));
        Assert.Contains(site.Driver.FindElements(By.ClassName("validation-message")), m => m.Text == "Du behöver godkänna villkoren");

        site.Driver.FindElement(By.Id("meddelande")).SendKeys("Fakturan för november saknas.");
        site.Click(By.Id("villkor"));
        // The upload needs a real file on disk, so one is written to a fresh temporary folder.
        var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "matarstallning.txt");
        File.WriteAllText(file, "Mätarställning 12345");
        site.Driver.FindElement(By.Id("bilaga")).SendKeys(file);
        site.WaitUntil(d => d.FindElements(By.CssSelector(".fileupload .file")).Any(f => f.Text.Contains("matarstallning.txt")));
        site.Click(Submit);

        site.WaitUntil(d => d.FindElements(By.ClassName("formblock__thanks")).Any(t => t.Text.Contains("Tack! Vi har tagit emot ditt ärende.")));
        // Station and kalla were never typed. The station comes from stationid=105 in the query,
        // and the phone field, hidden again, is not posted.
        var fields = Submission("801")["Fields"]!;
        Assert.Equal("Anna Berg", (string?)fields["namn"]);
        Assert.Equal("True", (string?)fields["villkor"]);
        Assert.Equal("epost", (string?)fields["kontaktsatt"]);
        Assert.Equal("Stora torget", (string?)fields["station"]);
        Assert.Equal("webb-kontakt", (string?)fields["kalla"]);
        Assert.Null(fields["telefon"]);
        // Single expects exactly one folder for form 801 at this point, before the second post
        // below. The uploaded file is stored beside submission.json under its own name.
        var folder = Directory.GetDirectories(site.SubmissionsFolder, "*-801-*").Single();
        Assert.Equal("Mätarställning 12345", File.ReadAllText(Path.Combine(folder, "matarstallning.txt")));
        Assert.Empty(site.ConsoleErrors());

        // The optional station field left alone: the form posts without a station.
        site.Open("/kontakt/", By.Id("namn")).SendKeys("Bo Ek");
        site.Driver.FindElement(By.Id("meddelande")).SendKeys("Kärlet töms inte.");
        site.Click(By.Id("villkor"));
        site.Click(Submit);
        site.WaitUntil(d => d.FindElements(By.ClassName("formblock__thanks")).Any(t => t.Text.Contains("Tack!")));
        // Submission now reads the newest 801 folder, which is this second post.
        var withoutStation = Submission("801")["Fields"]!;
        Assert.Equal("Bo Ek", (string?)withoutStation["namn"]);
        Assert.Null(withoutStation["station"]);
    }

    [Fact]
    public void BankIdFormPostsOnceTheOrderIsSigned()
    {
        site.Open("/kontakt/flyttanmalan/", By.Id("nyadress")).SendKeys("Sjögatan 4");
        site.Click(By.XPath("//div[contains(@class,'formblock')]//button[normalize-space()='Signera och skicka']"));

        site.Click(By.XPath("//button[normalize-space()='BankID på annan enhet']"));
        // A QR image with inline PNG data shows that the order was started.
        site.WaitFor(By.CssSelector("img.qr-image[src^='data:image/png;base64,iVBOR']"));
        // Nothing more is clicked here. The thanks text appears once the order counts as signed,
        // so this wait gets the longer limit of 20.
        site.WaitUntil(d => d.FindElements(By.ClassName("formblock__thanks")).Any(t => t.Text.Contains("Flyttanmälan är signerad")), 20);

        var submission = Submission("802");
        Assert.Equal("Sjögatan 4", (string?)submission["Fields"]!["nyadress"]);
        // Besides the typed field, the signed post must carry a non-empty ckformsvu value.
        Assert.False(string.IsNullOrEmpty((string?)submission["Fields"]!["ckformsvu"]));
        Assert.Empty(site.ConsoleErrors());
    }
}
