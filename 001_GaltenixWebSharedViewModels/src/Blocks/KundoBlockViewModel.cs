/*
 * Describes two forum embed blocks, a small one with one forum URL and a large one with left,
 * middle and right URLs and headers. Both derive a forum id from the last path segment and a
 * filter from the filters query value after its colon.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Linq;
using System.Web;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class KundoBlockSmallViewModel : BlockBaseViewModel
    {
        public Uri ForumUrl { get; set; }

        public string BackgroundColor { get; set; }
        public string Header { get; set; }

        /// <summary>
        /// Throws if ForumUrl is null. For a path ending in /forum/abc/, the last segment is abc/,
        /// which is trimmed to abc.
        /// </summary>
        public string ForumId => ForumUrl.Segments.LastOrDefault()?.Trim('/');
        public string Filter
        {
            get
            {
                var query = HttpUtility.ParseQueryString(ForumUrl.Query);
                string filter = query["filters"];
                // For filters=type:question, IndexOf finds 4 and the substring from 5 is question.
                // With no colon, IndexOf gives -1, so the whole value returns. A missing key stays
                // null.
                filter = filter?.Substring(filter.IndexOf(':') + 1);
                return filter;
            }
        }
    }
    public class KundoBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }

        public string MainContent { get; set; }

        public Uri ForumUrlLeft { get; set; }
        public Uri ForumUrlMiddle { get; set; }
        public Uri ForumUrlRight { get; set; }
        public string ForumHeaderLeft { get; set; }
        public string ForumHeaderMiddle { get; set; }
        public string ForumHeaderRight { get; set; }

        /// <summary>
        /// Works like the small block's ForumId but for whichever of the three URLs is passed in.
        /// </summary>
        public string GetForumId(Uri forumUrl)
        {
            return forumUrl.Segments.LastOrDefault()?.Trim('/');
        }

        /// <summary>
        /// Works like the small block's Filter, applied to the given URL.
        /// </summary>
        public string GetFilter(Uri forumUrl)
        {
            var query = HttpUtility.ParseQueryString(forumUrl.Query);
            string filter = query["filters"];
            filter = filter?.Substring(filter.IndexOf(':') + 1);
            return filter;
        }
    }
}
