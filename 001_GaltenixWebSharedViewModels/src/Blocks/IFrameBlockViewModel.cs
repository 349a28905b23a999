/*
 * Describes an embedded frame block with a URL, a height string, a flag to skip the width
 * property, and extra attributes.
 */
using Galtenix.Web.Shared.ViewModels.Properties;
using System.Collections;
using System.Collections.Generic;

namespace Galtenix.Web.Shared.ViewModels.Blocks
{
    public class IframeBlockViewModel : BlockBaseViewModel
    {
        public string Url { get; set; }
        public string Height { get; set; }
        public bool DontUseWidthProperty { get; set; }
        public IEnumerable<AttributeViewModel> Attributes { get; set; }
    }
}
