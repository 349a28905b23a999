/*
 * Describes a pie chart block with a title, markup text, a block id, and a dataset of labelled
 * double values, one PieData per slice.
 */
using Microsoft.AspNetCore.Components;
using System.Collections;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "PieChartBlock")]
    public class PieChartBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public MarkupString Text { get; set; }
        public IEnumerable<PieData> Dataset { get; set; }
        public int BlockId { get; set; }
    }

    public class PieData
    {
        public string DataLabel { get; set; }
        public double Value { get; set; }
    }
}
