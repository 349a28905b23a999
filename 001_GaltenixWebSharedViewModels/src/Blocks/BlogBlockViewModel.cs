/*
 * Block model listing blog posts with a page size and a date-hiding flag whose nullable setter
 * turns null into false.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{

    public class BlogBlockViewModel : BlockBaseViewModel
    {
        public IEnumerable<BlogPostItem> BlogPosts { get; set; }

        /// <summary>
        /// Backing field for HideDate; it is public, so writing it directly skips the setter.
        /// </summary>
        public bool _hideDate;
        /// <summary>
        /// The getter never yields null: setting HideDate = null stores false, and reading it back
        /// then returns false.
        /// </summary>
        public bool? HideDate
        {
            get => _hideDate;
            set
            {
                if (value == null) _hideDate = false; else _hideDate = (bool)value;
            }
        }

        public int PostsPerPage { get; set; }
    }

}
