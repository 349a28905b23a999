/*
 * Rich-text holder made of a list of content strings plus a dictionary of block models keyed by
 * string, with HasValue reporting whether any content entry exists.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Linq;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Properties
{
    public class XHtmlString
    {
        /// <summary>
        /// Both collections start empty, so on a new instance HasValue is false and reading it does
        /// not run into null.
        /// </summary>
        public XHtmlString()
        {
            this.Content = new List<string>();
            Blocks = new Dictionary<string, BlockBaseViewModel>();
        }
        public List<string> Content { get; set; }
        public Dictionary<string, BlockBaseViewModel> Blocks { get; set; }
        /// <summary>
        /// Counts entries, not characters: one entry of any length makes it true, and an empty list
        /// makes it false. Content must be non-null when this is read, because Count() is called on
        /// it.
        /// </summary>
        public bool HasValue { get { return Content.Count() > 0; } }
    }
}
