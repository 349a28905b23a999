/*
 * Describes a block registered as RecycleMapsBlock, with a title and a RecyclePlaceType value.
 */
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.RecyclingGuide.Models;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    [EPiServer.Content.ContentType(Name = "RecycleMapsBlock")]
    public class RecycleMapsBlockViewModel : BlockBaseViewModel
    {
        public string Title { get; set; }
        public RecyclePlaceType RecyclePlaceType { get; set; }
    }
}
