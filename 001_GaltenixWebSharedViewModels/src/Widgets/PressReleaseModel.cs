/*
 * Press release item with categories and content, plus a page model holding counts, all categories
 * and list items.
 */
using System;
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public class PressReleaseItem
    {
        public IEnumerable<CategoryModel> Category { get; set; }
        public DateTime Date { get; set; }
        public string Headline { get; set; }
        public string DetailUrl { get; set; }
        public string Id { get; set; }
        public ImageViewModel IVImage { get; set; }
        public string Content { get; set; }
    }

    public class PressReleaseModel
    {
        public int TotalCount { get; set; }
        public int NewsCount { get; set; }
        public IEnumerable<CategoryModel> AllCategories { get; set; }
        /// <summary>
        /// These items are NewsPressItem, not PressReleaseItem, so they carry only pre-formatted
        /// strings and an image.
        /// </summary>
        public IEnumerable<NewsPressItem> Items { get; set; }
    }
}
