/*
 * Describes a form block whose fields arrive as a content area of generic items, with heading,
 * body and thank-you markup and a block id.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.Json.ContentArea;
using System.Collections;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "DynamicFormBlock")]
    public class DynamicFormBlockViewModel : BlockBaseViewModel
    {
        public IEnumerable<ContentAreaItem> FormItemsContentArea { get; set; }
        public string Heading { get; set; }
        public MarkupString MainBody { get; set; }
        public MarkupString ThankYouMessage { get; set; }
        public int BlockId { get; set; }
        /// <summary>
        /// This is nullable, so a form may carry no company code at all.
        /// </summary>
        public CompanyCode? BankIDVerify { get; set; }
    }
}
