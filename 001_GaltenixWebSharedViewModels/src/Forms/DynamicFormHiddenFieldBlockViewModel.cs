/*
 * Hidden field form block model with one PredefinedValue string, tagged
 * DynamicFormHiddenFieldBlock.
 */
using EPiServer.Content;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormHiddenFieldBlock")]
    public class DynamicFormHiddenFieldBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        public string PredefinedValue { get; set; }
    }
}
