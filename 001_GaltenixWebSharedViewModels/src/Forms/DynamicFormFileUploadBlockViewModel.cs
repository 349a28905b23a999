/*
 * File upload form block model holding allowed extensions in one string, an optional maximum size
 * and two text strings, tagged DynamicFormFileUploadBlock.
 */
using EPiServer.Content;
using System.ComponentModel.DataAnnotations;

namespace Galtenix.Web.Shared.ViewModels.Forms
{
    [ContentType(Name = "DynamicFormFileUploadBlock")]
    public class DynamicFormFileUploadBlockViewModel : Blocks.FormBlockBaseViewModel
    {
        public string FileExtensions { get; set; }

        /// <summary>
        /// Null means no size value was given; the type fixes no unit.
        /// </summary>
        public int? MaxSize { get; set; }

        public string Text { get; set; }

        public string ToBigText { get; set; }
    }
}
