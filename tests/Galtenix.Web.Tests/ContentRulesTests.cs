/*
 * Unit checks, without a browser, of content-type resolution and of the column classes ContentArea
 * renders. Per these cases, ResolveContentType takes a list of type names and yields the type of
 * the last name it knows, matched with case. It yields null when it knows none. ContentArea is
 * rendered to HTML with its parameters in a dictionary, and the output is searched for the
 * expected class attributes.
 */
using Galtenix.Web.Client.Components;
using Galtenix.Web.Client.Components.Blocks;
using Galtenix.Web.Client.Helpers;
using Galtenix.Web.Client.Pages;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Tests;

/// <summary>
/// The rules content pages and blocks rest on: the component a content type names, and the grid
/// classes a block's display option gives it.
/// </summary>
public class ContentRulesTests
{
    [Fact]
    public void ContentTypeResolvesByTheLastKnownName()
    {
        Assert.Equal(typeof(StartPage), ContentTypeHelper.ResolveContentType(new[] { "Page", "StartPage" }));
        Assert.Equal(typeof(ArticlePage), ContentTypeHelper.ResolveContentType(new[] { "ArticlePage", "NoSuchPage" }));
        Assert.Equal(typeof(OfflineInfoBlock), ContentTypeHelper.ResolveContentType(new[] { "Block", "OfflineInfoBlock" }));
        // Lower-case startpage resolves to nothing, so names match with case. An empty list gives
        // null.
        Assert.Null(ContentTypeHelper.ResolveContentType(new[] { "Page", "startpage" }));
        Assert.Null(ContentTypeHelper.ResolveContentType(Array.Empty<string>()));
    }

    [Fact]
    public async Task DisplayOptionsGiveTheirColumnClasses()
    {
        var blocks = new BlockBaseViewModel[]
        {
            new ContentBlockViewModel { ContentType = new[] { "ContentBlock" }, DisplayOption = "displaymode-half" },
            new LinkBlockViewModel { ContentType = new[] { "LinkBlock" }, DisplayOption = "displaymode-one-third" },
            new ContactBlockViewModel { ContentType = new[] { "ContactBlock" } },
            new ContentBlockViewModel { ContentType = new[] { "ContentBlock" }, DisplayOption = "displaymode-unknown" },
        };

        // Renders all four blocks with a child class, and separately only the first block in
        // mobile-scrollable mode.
        var html = await Html.Render<ContentArea>(new Dictionary<string, object?> { ["Model"] = blocks, ["ChildCssClass"] = "child" });
        var scrollable = await Html.Render<ContentArea>(new Dictionary<string, object?> { ["Model"] = blocks.Take(1).ToList(), ["MobileScrollable"] = true });

        // The half option gives col-md-6. One-third gives col-lg-4 plus the link block's own
        // class. The contact block, with no option, still gets its quarter-width classes.
        Assert.Contains("class=\"col-12 col-md-6 \"", html);
        Assert.Contains("class=\"col-12 col-lg-4 link-block-col\"", html);
        Assert.Contains("class=\"col-12 col-sm-6 col-xl-3 contact-block-col\"", html);
        // The block with an unknown option is expected to carry just the ChildCssClass passed in.
        Assert.Contains("class=\"child\"", html);
        // In mobile-scrollable mode the half-width block becomes col-6.
        Assert.Contains("class=\"col-6 \"", scrollable);
    }
}
