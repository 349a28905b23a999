/*
 * Deserialises hand-written content JSON with the page options and checks three things. The second
 * entry of contentType must pick the concrete page or block model. Unknown type names must become
 * error models whose description names the type. Rich text must split into ordered fragments plus
 * a keyed map of typed blocks.
 */
using System.Text.Json;
using Galtenix.Web.Shared.Json;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Tests;

/// <summary>
/// Page JSON as the content API sends it, read with the options the client reads pages with.
/// </summary>
public class PageJsonTests
{
    /// <summary>
    /// The camelCase policy maps JSON names such as mainContentArea onto the model properties, and
    /// the two converters choose the concrete page and block types from contentType.
    /// </summary>
    private static readonly JsonSerializerOptions PageOptions = new()
    {
        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        Converters = { new PageTypeConverter(), new BlockTypeConverter() }
    };

    [Fact]
    public void StartPageWithContentBlockGetsTypedModels()
    {
        // The block sits inside the page's content area, so one read exercises the page converter
        // and then the block converter.
        const string json = """
        {"contentType":["Page","StartPage"],"name":"Start","title":"Välkommen",
         "mainContentArea":[{"contentType":["Block","ContentBlock"],"title":"Om oss","displayOption":"displaymode-half",
                             "mainBody":{"content":["<p>Hej</p>"],"blocks":{}}}]}
        """;

        var page = JsonSerializer.Deserialize<PageBaseViewModel>(json, PageOptions);

        var start = Assert.IsType<StartPageViewModel>(page);
        Assert.Equal("Välkommen", start.Title);
        // Assert.Single fails when the content area holds zero blocks or more than one, and it
        // returns the block for the type check.
        var block = Assert.IsType<ContentBlockViewModel>(Assert.Single(start.MainContentArea));
        Assert.Equal("Om oss", block.Title);
        Assert.Equal("displaymode-half", block.DisplayOption);
        Assert.Equal("<p>Hej</p>", Assert.Single(block.MainBody.Content));
    }

    [Fact]
    public void UnknownContentTypesGiveErrorModels()
    {
        const string json = """
        {"contentType":["Page","NoSuchPage"],"name":"X"}
        """;
        // The unknown block is nested in a known page, so the block converter's fallback is
        // reached while the page itself still types correctly.
        const string blockJson = """
        {"contentType":["Page","StartPage"],"mainContentArea":[{"contentType":["Block","NoSuchBlock"]}]}
        """;

        var page = JsonSerializer.Deserialize<PageBaseViewModel>(json, PageOptions);
        // The direct cast holds only because this JSON names StartPage; an error page here would
        // throw before any assertion.
        var start = (StartPageViewModel)JsonSerializer.Deserialize<PageBaseViewModel>(blockJson, PageOptions);

        var error = Assert.IsType<ErrorPageViewModel>(page);
        Assert.Contains("NoSuchPage", error.ErrorModel.Description);
        var errorBlock = Assert.IsType<ErrorBlockViewModel>(Assert.Single(start.MainContentArea));
        Assert.Contains("NoSuchBlock", errorBlock.ErrorModel.Description);
    }

    [Fact]
    public void XHtmlStringReadsFragmentsAndTypedBlocks()
    {
        const string json = """
        {"content":["<p>Före</p>","<block>b1</block>"],
         "blocks":{"b1":{"contentType":["Block","QuoteBlock"],"name":"Citat"}}}
        """;
        // The options hold only this converter, yet the test expects a typed quote block, so it
        // must resolve the types under blocks itself.
        var options = new JsonSerializerOptions { Converters = { new XHtmlStringConverter() } };

        var text = JsonSerializer.Deserialize<XHtmlString>(json, options);

        // The block placeholder stays as a literal fragment, and its inner text b1 is the key into
        // Blocks.
        Assert.Equal(new[] { "<p>Före</p>", "<block>b1</block>" }, text.Content);
        var quote = Assert.IsType<QuoteBlockViewModel>(text.Blocks["b1"]);
        Assert.Equal("Citat", quote.Name);
    }
}
