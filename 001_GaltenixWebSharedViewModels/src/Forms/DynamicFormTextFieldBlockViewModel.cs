/*
 * Text field form block model with an InputFieldType plus optional length bounds and numeric value
 * bounds, tagged DynamicFormTextFieldBlock.
 */
using EPiServer.Content;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormTextFieldBlock")]
    public class DynamicFormTextFieldBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        public InputFieldType InputFieldType { get; set; }

        /// <summary>
        /// Length bounds and value bounds are separate nullable pairs; a null leaves that bound
        /// unset, and nothing here checks that a minimum lies below its maximum.
        /// </summary>
        public int? MinLength { get; set; }

        public int? MaxLength { get; set; }

        public int? MinValue { get; set; }

        public int? MaxValue { get; set; }
    }
}
