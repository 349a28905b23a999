/*
 * Holds one page of blog posts together with the total count of matching posts.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Shared.ViewModels;

public class BlogPostsListViewModel
{
    public int TotalMatching { get; set; }
    public List<BlogPostItem> Items { get; set; }
}
