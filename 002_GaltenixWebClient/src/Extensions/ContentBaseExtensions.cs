/*
 * Resolves the component type for a content view model by handing its ContentType to
 * ContentTypeHelper.ResolveContentType, which gives null when the type is unmapped.
 */
using Galtenix.Web.Client.Helpers;
using Galtenix.Web.Shared.ViewModels;

namespace Galtenix.Web.Client.Extensions
{
    public static class ContentBaseExtensions
    {
        public static Type? GetContentType(this ContentBaseViewModel contentBase)
        {
            return ContentTypeHelper.ResolveContentType(contentBase.ContentType);
        }
    }
}
