/*
 * News or press list entry whose date and categories arrive as ready-made strings, along with a
 * type string and an image.
 */
using System;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public class NewsPressItem
    {
        public string Headline { get; set; }
        public string Url { get; set; }
        public string DateString { get; set; }
        public string Categories { get; set; }
        public string Type { get; set; }
        public ImageViewModel IVImage { get; set; }
    }
}
