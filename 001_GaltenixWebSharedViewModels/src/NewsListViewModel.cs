/*
 * One page of news and press items, with the total match count and a list of categories.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Widgets;

namespace Galtenix.Web.Shared.ViewModels
{
    public class NewsListViewModel
    {
        public int TotalMatching { get; set; }
        public List<NewsPressItem> Items { get; set; }
        public List<CategoryModel> Categories { get; set; }
    }
}
