/*
 * Describes an overview block with a header, markup text, a dropdown heading and the list items
 * behind it.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class OverviewBlockViewModel : BlockBaseViewModel
    {
        public string Header { get; set; }
        public MarkupString Text { get; set; }
        public string DropdownHeading { get; set; }
        public IEnumerable<ListItemViewModel> ListItems { get; set; }
    }
}
