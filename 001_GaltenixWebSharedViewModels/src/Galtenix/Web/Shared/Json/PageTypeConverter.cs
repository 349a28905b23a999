using System.Text.Json;

namespace Galtenix.Web.Shared.Json
{
    /// <summary>
    /// Json converter for page models from the content API.
    /// Picks the page model by the last contentType entry, as the minimal converter does, and reads
    /// the page with the block converters, so blocks in content areas and XHtml strings get their types.
    /// </summary>
    public class PageTypeConverter : MinimalPageTypeConverter
    {
        protected override JsonSerializerOptions CreateOptions()
        {
            return new JsonSerializerOptions()
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                Converters =
                {
                    new MarkupStringConverter(),
                    new XHtmlStringConverter(),
                    new ContentAreaItemConverter(),
                    new RecyclePlaceTypeConverter(),
                    new BlockTypeConverter()
                }
            };
        }
    }
}
