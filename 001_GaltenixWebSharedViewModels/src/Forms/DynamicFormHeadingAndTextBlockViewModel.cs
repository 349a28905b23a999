/*
 * Form block model whose Text is a MarkupString rendered as raw HTML, tagged
 * DynamicFormHeadingAndTextBlock.
 */
using EPiServer.Content;
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormHeadingAndTextBlock")]
    public class DynamicFormHeadingAndTextBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        /// <summary>
        /// Declared with new, so it hides any inherited Text; code typed as the base class reads
        /// the base member instead.
        /// </summary>
        public new MarkupString Text { get; set; }
    }
}
