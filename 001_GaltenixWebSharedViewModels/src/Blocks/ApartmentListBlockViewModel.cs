/*
 * Block model for an apartment list. It holds a neighborhood page link, two markup messages for an
 * empty list and an empty result, an optional heading with tag descriptions, and a set of plain
 * strings whose names tie them to filters, the map and list views and item fields.
 */
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Lists;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class ApartmentListBlockViewModel : BlockBaseViewModel
    {
        public SimpleLinkItemViewModel NeighborhoodPage { get; set; }

        /// <summary>
        /// MarkupString is rendered by Blazor as raw HTML, so the text in both messages is not
        /// encoded when it is shown.
        /// </summary>
        public MarkupString EmptyListMessage { get; set; }

        public MarkupString EmptyResultMessage { get; set; }

        public string? FilterHeading { get; set; }

        /// <summary>
        /// Nullable, unlike the other members of this block, so a renderer has to handle both a
        /// null and an empty list.
        /// </summary>
        public IList<TagModel>? Tags { get; set; }

        public string RentalFilter { get; set; }

        public string RoomFilter { get; set; }

        public string ApartmentTypeFilter { get; set; }

        public string AllApartmentTypes { get; set; }

        public string AreaFilter { get; set; }

        public string AllAreas { get; set; }
        public string CleanFilter { get; set; }

        public string ShowMap { get; set; }

        public string ShowList { get; set; }

        public string Room { get; set; }

        public string Size { get; set; }

        public string MovingDate { get; set; }
    }

    /// <summary>
    /// Title and description pair for one tag; either may be null.
    /// </summary>
    public class TagModel
    {
        public string? Title { get; set; }
        public string? Description { get; set; }
    }
}
