/*
 * Select box form block model holding an OptionCollection of Option description and value pairs,
 * tagged DynamicFormSelectBoxBlock.
 */
using EPiServer.Content;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormSelectBoxBlock")]
    public class DynamicFormSelectBoxBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        public IEnumerable<Option> OptionCollection { get; set; }
    }
}
