/*
 * Street address range for a neighborhood: a street name, start and end numbers with letters, and
 * optional start and end house numbers.
 */
namespace Galtenix.Web.Shared.ViewModels.Lists
{
    public class NeighborhoodAddressViewModel
    {
        public string Streetname { get; set; }

        public int StartNumber { get; set; }

        public int EndNumber { get; set; }

        public string StartLetter { get; set; }

        public string EndLetter { get; set; }

        /// <summary>
        /// Nullable, unlike StartNumber and EndNumber, which read as 0 when unset.
        /// </summary>
        public int? StartHouseNumber { get; set; }

        public int? EndHouseNumber { get; set; }
    }
}
