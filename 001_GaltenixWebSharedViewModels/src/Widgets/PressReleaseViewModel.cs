/*
 * Full press release display data: title, description, texts, images, quotes, links and company
 * information.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Widgets
{
    public class PressReleaseViewModel
    {
        public string Id { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// Because it is a MarkupString, Blazor renders Description as raw HTML without encoding,
        /// while string fields such as Body are encoded when output directly.
        /// </summary>
        public MarkupString Description { get; set; }

        public string Category { get; set; }

        public DateTime Date { get; set; }

        public string SubHeader { get; set; }

        public string Intro { get; set; }

        public string Body { get; set; }

        public ImageViewModel Image { get; set; }

        public IList<QuoteViewModel> Quotes { get; set; }

        public string Facts { get; set; }
        
        public IList<SimpleLinkItemViewModel> Links { get; set; }
        
        public IList<ImageViewModel> Images { get; set; }
        
        public string CompanyInformation { get; set; }
    }
}
