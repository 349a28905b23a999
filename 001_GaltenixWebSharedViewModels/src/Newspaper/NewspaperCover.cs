/*
 * Newspaper cover data holding a header, an ingress, a heading for the issue list and a nullable
 * list of NewspaperPuff issue entries.
 */
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.ViewModels.Newspaper
{
    public class NewspaperCover
    {
        public string? Header { get; set; }
        public string? Ingress { get; set; }
        public string? NumbersHeader { get; set; }
        /// <summary>
        /// Nullable, so readers must handle a null list as well as an empty one.
        /// </summary>
        public List<NewspaperPuff>? NewspaperNumbers { get; set; }
    }
}
