/*
 * Language switch entry holding a display name, a name and a link. The link is stored exactly as
 * given but read back in path-relative form.
 */
namespace Galtenix.Web.Shared.ViewModels.Pages
{
    public class LanguageViewModel
    {
        private string _link;

        public string Link
        {
            get
            {
                return ToRelative(_link);
            }
            set
            {
                _link = value;
            }
        }

        public string DisplayName { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Parses the link with Uri. For an absolute address with path /sv/page and query ?x=1, it
        /// returns "/sv/page?x=1". Any parse failure, for example on null, returns the input
        /// unchanged.
        /// </summary>
        private string ToRelative(string link)
        {
            try
            {
                var uri = new Uri(link);
                return uri.IsAbsoluteUri ? uri.PathAndQuery : uri.OriginalString;
            }
            catch (Exception)
            {
                return link;
            }
        }
    }
}
