/*
 * Choice list form block model with a nullable multiple-choice flag and an OptionCollection of
 * description and value pairs, tagged DynamicFormChoiceListBlock.
 */
using EPiServer.Content;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormChoiceListBlock")]
    public class DynamicFormChoiceListBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        /// <summary>
        /// Nullable, so null stays distinct from false and readers must decide how an unset choice
        /// mode behaves.
        /// </summary>
        public bool? AllowMultipleChoices { get; set; }

        public IEnumerable<Option> OptionCollection { get; set; }
    }
}
