using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Components;

namespace Galtenix.Web.Shared.Json
{
    /// <summary>
    /// Json converter for MarkupString objects.
    /// Used by ms json serializer as model binding for MarkupString objects.
    /// Converts Json string to C# MarkupString
    /// </summary>
    public class MarkupStringConverter : JsonConverter<MarkupString>
    {
        public override MarkupString Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            return (MarkupString)reader.GetString();

        }

        public override void Write(Utf8JsonWriter writer, MarkupString value, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }
    }
}
