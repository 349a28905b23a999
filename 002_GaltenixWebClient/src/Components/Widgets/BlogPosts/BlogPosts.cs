/*
 * Renders the blog posts whose date has already passed. If any post is flagged active, every post
 * is shown in a timeline; otherwise posts are shown in pages of Take with a pager below.
 * OnParametersSetAsync prepares AllBlogPosts, the first page and the page count, and
 * BuildRenderTree only reads that state. PageChanged, called by the pager, replaces
 * ActualBlogPosts with another slice and scrolls back up. After each render, a URL fragment is
 * handed to a JavaScript helper so the matching post Anchor scrolls into view.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Client.Components.Widgets.BlogPosts;

public class BlogPosts : ComponentBase
{
    [Parameter]
    public List<BlogPostItem> Posts { get; set; } = null!;
    [Parameter]
    public bool HideDate { get; set; }
    [Parameter]
    public int Take { get; set; }
    protected List<BlogPostItem> AllBlogPosts { get; set; } = null!;
    protected List<BlogPostItem> ActualBlogPosts { get; set; } = null!;
    protected bool TimeLine { get; set; }

    protected int NumberOfPages { get; set; }
    protected int EndIndex { get; set; }
    protected int StartIndex = 1;
    protected int PageIndex;
    protected int Total;

    [Inject] private NavigationManager navManager { get; set; } = default!;
    /// <summary>
    /// Base-relative form of the current URI, including any #fragment; OnAfterRenderAsync reads the
    /// anchor from it.
    /// </summary>
    private string currentPath => navManager.ToBaseRelativePath(navManager.Uri);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Timeline mode lists all published posts, not one page, and adds "active" to flagged
        // ones; the early return means no pager is rendered.
        if (TimeLine && AllBlogPosts != null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "timeline");
            builder.OpenElement(2, "ul");
            builder.AddAttribute(3, "class", "timeline-list");
            foreach (var post in AllBlogPosts)
            {
                builder.OpenElement(4, "li");
                builder.AddAttribute(5, "id", post.Anchor);
                builder.AddAttribute(6, "class", "blogpost " + (post._isActive ? "active" : ""));
                // RenderPostBody numbers its frames from 0, so a region gives those numbers their
                // own scope and keeps them from clashing with this method's sequence numbers.
                builder.OpenRegion(7);
                RenderPostBody(builder, post);
                builder.CloseRegion();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            return;
        }

        if (ActualBlogPosts != null)
        {
            foreach (var post in ActualBlogPosts)
            {
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "blogpost");
                builder.AddAttribute(10, "id", post.Anchor);
                if (HideDate)
                {
                    builder.OpenElement(11, "div");
                    builder.AddAttribute(12, "class", "blogpost-content");
                    builder.OpenRegion(13);
                    RenderPostBody(builder, post);
                    builder.CloseRegion();
                    builder.CloseElement();
                }
                else
                {
                    builder.OpenElement(14, "div");
                    builder.AddAttribute(15, "class", "blogpost-content date");
                    builder.OpenElement(16, "span");
                    builder.AddAttribute(17, "class", "date text-light");
                    builder.AddContent(18, DateTimeExtension.GaltenixBlogDateString(post.Date));
                    builder.CloseElement();
                    builder.AddMarkupContent(19, "\n");
                    builder.OpenRegion(20);
                    RenderPostBody(builder, post);
                    builder.CloseRegion();
                    builder.CloseElement();
                }
                builder.CloseElement();
            }

            // The pager appears only when published posts overflow one page.
            if (AllBlogPosts.Count() > Take)
            {
                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "blogpost-content");
                builder.AddAttribute(23, "role", "button");
                builder.OpenComponent<PagingComponent>(24);
                builder.AddAttribute(25, "PageChanged", EventCallback.Factory.Create<int>(this, PageChanged));
                builder.AddAttribute(26, "TotalPages", NumberOfPages);
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
    }

    /// <summary>
    /// Writes the title as h2, then one lowercased span per comma-separated tag (empty pieces are
    /// dropped, so "News,,Events" gives two), then the content as raw HTML through MarkupString,
    /// which is not encoded.
    /// </summary>
    private static void RenderPostBody(RenderTreeBuilder builder, BlogPostItem post)
    {
        builder.OpenElement(0, "h2");
        builder.AddContent(1, post.Title);
        builder.CloseElement();
        if (!string.IsNullOrEmpty(post.Tags))
        {
            var tags = post.Tags.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "tags");
            foreach (var tag in tags)
            {
                builder.OpenElement(4, "span");
                builder.AddAttribute(5, "class", "text-sm tag");
                builder.AddContent(6, tag.ToLower());
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.AddContent(7, (MarkupString)post.Content);
    }

   protected override async Task OnInitializedAsync()
   {

    await base.OnInitializedAsync();
   }

   protected override async Task OnAfterRenderAsync(bool firstRender){
	   // Runs after every render, not just the first; the text after the first '#' is the element
	   // id. The cast makes the call synchronous and needs an in-process runtime such as Blazor
	   // WebAssembly.
	   if (currentPath.Contains('#')){
	   	string id = currentPath.Split('#')[1];
	   	((IJSInProcessRuntime)JsRuntime).InvokeVoid("elementscroll.windowScroll", id);
	   }
   }

    protected override async Task OnParametersSetAsync()
    {
        // Drops posts dated later than the local clock and keeps the given order; Posts must not
        // be null.
        AllBlogPosts = Posts.Where(blogpost => blogpost.Date < DateTime.Now).ToList();
        if (AllBlogPosts != null && AllBlogPosts.Any()){

        TimeLine = AllBlogPosts.Where(x => x._isActive == true).Any();
	    ActualBlogPosts = AllBlogPosts.Take(Take).ToList();
        ActualBlogPosts = AllBlogPosts.Take(Take).ToList();
        Total = AllBlogPosts.Count();
        }

        EndIndex = Take;
        // Rounds up, e.g. Total 12 and Take 5 give 2.4, so 3 pages.
        NumberOfPages = Convert.ToInt32(Math.Ceiling((decimal)Total / (decimal)Take));

        await base.OnParametersSetAsync();
    }

    public async Task PageChanged(int selectedPage)
    {
        // selectedPage is one-based; with Take 5, Total 12 and page 3, PageIndex is 2 and
        // StartIndex is 10. Because 10 + 5 exceeds 12, only 2 items are taken, EndIndex becomes
        // 12, and posts 10 and 11 are shown.
        PageIndex = selectedPage - 1;

        StartIndex = PageIndex * Take;

        var takeItems = Take;

        if ((StartIndex + Take) > Total)
        {
            takeItems = Total - StartIndex;
        }
        EndIndex = StartIndex + takeItems;

        ActualBlogPosts = AllBlogPosts.GetRange(StartIndex, takeItems);
        // Turns StartIndex back into a one-based position, 11 in that example, after the
        // zero-based slice is taken.
        StartIndex++;

        await ScrollToTop();
    }
    [Inject] private IJSRuntime JsRuntime { get; set; } = null!;
    /// <summary>
    /// Passes the element id "BlogPosts" and 150 to a JavaScript helper to bring the list back into
    /// view after a page change.
    /// </summary>
    private async Task ScrollToTop() => await JsRuntime.InvokeVoidAsync("elementscroll.overIdScroll", "BlogPosts", 150);
}
