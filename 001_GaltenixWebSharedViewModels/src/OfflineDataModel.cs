/*
 * Records a URL, its publish time and a content type name as text.
 */
using System;

namespace Galtenix.Web.Shared.ViewModels
{
    public class OfflineDataModel
    {
        public string Url { get; set; }
        public DateTime Published { get; set; }
        public string ContentType { get; set; }
    }
}
