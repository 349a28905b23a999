/*
 * Text area form block model with optional minimum and maximum lengths, tagged
 * DynamicFormTextAreaBlock.
 */
using EPiServer.Content;
using System.ComponentModel.DataAnnotations;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormTextAreaBlock")]
    public class DynamicFormTextAreaBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        /// <summary>
        /// Null leaves that bound unset; the class does no range checking between the two.
        /// </summary>
        public int? MinLength { get; set; }

        public int? MaxLength { get; set; }
    }
}
