/*
 * View model for a blog listing page with tab link, title, ingress, desktop and mobile images, the
 * blog posts and a page size. It also inherits one lower content area. HideDate accepts null but
 * always reads back as a plain true or false.
 */
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class BlogPageViewModel : LowerContentPageBaseViewModel
    {
        public SimpleLinkItemViewModel TabLink { get; set; }
        public bool _hideDate;
        public ImageViewModel Image { get; set; }
        public ImageViewModel MobileImage { get; set; }
        public string Title { get; set; }
        public string Ingress { get; set; }
        public IEnumerable<BlogPostItem> BlogPosts { get; set; }
        public bool? ShowTabNav { get; set; }
        /// <summary>
        /// A null assignment is stored as false, so readers never see null. The value lives in the
        /// public _hideDate field, which can also be written directly.
        /// </summary>
        public bool? HideDate
        {
            get
            {
                return _hideDate;
            }

            set
            {
                if (value != null)
                {
                    _hideDate = (bool)value;
                }
                else 
                {
                    _hideDate = false;
                }
            }
        }

        public int PostsPerPage { get; set; }

    }
}
