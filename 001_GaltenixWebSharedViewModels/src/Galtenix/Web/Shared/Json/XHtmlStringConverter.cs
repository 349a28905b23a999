/*
 * Deserializes an XHtmlString from either a plain string or an object with a content array of html
 * fragments and a blocks map. Read passes a new BlockTypeConverter so that blocks become typed
 * view models. ReadXHtmlString is shared with the minimal converter, which passes null instead.
 * Writing throws, so these types are read-only in JSON.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.Json
{
    /// <summary>
    /// Json converter for XHtmlString properties: {content: [html fragments], blocks: {key: block}}.
    /// The blocks that the fragments name by &lt;block&gt;key&lt;/block&gt; are resolved to their types
    /// through the BlockTypeConverter.
    /// </summary>
    public class XHtmlStringConverter : JsonConverter<XHtmlString>
    {
        public override XHtmlString Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return ReadXHtmlString(ref reader, new BlockTypeConverter());
        }

        /// <summary>
        /// Reads the content fragments, and the blocks with the given converter (none: untyped blocks).
        /// </summary>
        internal static XHtmlString ReadXHtmlString(ref Utf8JsonReader reader, JsonConverter blockConverter)
        {
            // A JSON null gives a null XHtmlString; any other value is parsed whole below.
            if (reader.TokenType == JsonTokenType.Null)
            {
                return null;
            }

            // Fresh options are built here instead of the caller's, so only the markup converter
            // and the optional block converter apply to the fragments and blocks.
            var opt = new JsonSerializerOptions() { PropertyNamingPolicy = JsonNamingPolicy.CamelCase };
            opt.Converters.Add(new MarkupStringConverter());
            if (blockConverter != null)
            {
                opt.Converters.Add(blockConverter);
            }

            var result = new XHtmlString();
            // ParseValue consumes the whole value and leaves the reader on its last token, as a
            // converter's Read must.
            using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
            {
                var root = doc.RootElement;
                // A bare string becomes a single fragment with no blocks; for example, "<p>Hi</p>"
                // gives Content with one item.
                if (root.ValueKind == JsonValueKind.String)
                {
                    result.Content.Add(root.GetString());
                    return result;
                }

                // Missing or non-array content leaves the new XHtmlString's default Content in
                // place. The same holds for blocks when they are not an object.
                if (root.TryGetProperty("content", out var content) && content.ValueKind == JsonValueKind.Array)
                {
                    result.Content = content.Deserialize<List<string>>(opt);
                }

                if (root.TryGetProperty("blocks", out var blocks) && blocks.ValueKind == JsonValueKind.Object)
                {
                    result.Blocks = blocks.Deserialize<Dictionary<string, BlockBaseViewModel>>(opt);
                }
            }

            return result;
        }

        public override void Write(Utf8JsonWriter writer, XHtmlString value, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }
    }
}
