/*
 * Points to a content item by integer id, URL and Guid, with an optional expanded flag.
 */
using System;

namespace Galtenix.Web.Shared.ViewModels
{
    public class ContentReferenceViewModel
    {
        public int Id { get; set; }
        public string Url { get; set; }
        public Guid GuidValue { get; set; }
        public bool? Expanded { get; set; }
    }
}
