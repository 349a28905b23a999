using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Galtenix.Web.Shared.ViewModels.Properties;

namespace Galtenix.Web.Shared.Json
{
    /// <summary>
    /// Json converter for XHtmlString properties of minimal pages: reads the html fragments, and the
    /// blocks without resolving their types, so they render as empty placeholders.
    /// </summary>
    public class SimpleXHtmlStringConverter : JsonConverter<XHtmlString>
    {
        public override XHtmlString Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return XHtmlStringConverter.ReadXHtmlString(ref reader, null);
        }

        public override void Write(Utf8JsonWriter writer, XHtmlString value, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }
    }
}
