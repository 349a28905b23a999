/*
 * Form checkbox block model with a single Option string, tagged through ContentType as
 * DynamicFormCheckboxBlock.
 */
using EPiServer.Content;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormCheckboxBlock")]
    public class DynamicFormCheckboxBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        public string Option { get; set; }
    }
}
