using System.Net;
using System.Text.RegularExpressions;

namespace Galtenix.Web.Client.Extensions;

public static class StringExtensions
{
    /// <summary>
    /// Plain text of an html fragment, e.g. for a meta description: tags are dropped, entities
    /// decoded and runs of white space made one space.
    /// </summary>
    public static string CleanupHtml(this string html)
    {
        var text = WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " "));
        return Regex.Replace(text, @"\s+", " ").Trim();
    }
}
