/*
 * News list entry whose DateLine joins the date with the descriptions of its categories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public class NewsListItem
    {
        public IEnumerable<CategoryModel> Category { get; set; }
        public DateTimeOffset Date { get; set; }
        public string Headline { get; set; }
        public string Url { get; set; }
        public string DateLine
        {
            get
            {
                // The space after each colon is a literal part of the format, so DateLine starts
                // with a space; an empty Category gives the date followed by one trailing space.
                if(Category == null)
                {
                    return $"{Date: yyyy-MM-dd}";
                }
                return $"{Date: yyyy-MM-dd} {string.Join(", ", Category.Select(cat => cat.Description))}";
            }
        }

        public ImageViewModel IVImage { get; set; }
    }
}
