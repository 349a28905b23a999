/*
 * Form button block model holding a ButtonType and a label, tagged through the ContentType
 * attribute with the name DynamicFormButtonBlock.
 */
using EPiServer.Content;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormButtonBlock")]
    public class DynamicFormButtonBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        /// <summary>
        /// Enum property; if it is never set it holds the enum's zero value.
        /// </summary>
        public ButtonType ButtonType { get; set; }

        public string Label { get; set; }
    }
}
