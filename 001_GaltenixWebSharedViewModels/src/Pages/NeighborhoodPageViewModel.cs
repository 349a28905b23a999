/*
 * Neighborhood page model with a tab link, title, raw-HTML intro, main image, rich-text body,
 * district category and address list. Coordinates, build year, size, area, distance, service and
 * activities are all strings, so any numeric use needs parsing.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Lists;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class NeighborhoodPageViewModel : PageBaseViewModel
    {
        public SimpleLinkItemViewModel TabLink { get; set; }
        public string Title { get; set; }
        public MarkupString IntroBody { get; set; }
        public ImageViewModel MainImage { get; set; }
        public XHtmlString MainBody { get; set; }
        public string Latitud { get; set; }
        public string Longitud { get; set; }
        public string BuildYear { get; set; }
        public string Size { get; set; }
        public string Area { get; set; }
        public string Distance { get; set; }
        public string Service { get; set; }
        public string Activities { get; set; }
        public EpiCategory DistrictCategory { get; set; }
        public List<NeighborhoodAddressViewModel> Addresses { get; set; }
    }
}
