/*
 * Maps RecyclePlaceType to and from JSON. Reading accepts a defined number or a case-insensitive
 * name and falls back to None. Writing emits the member name as a string.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using Galtenix.Web.Shared.RecyclingGuide.Models;

namespace Galtenix.Web.Shared.Json
{
    /// <summary>
    /// Json converter for RecyclePlaceType: takes the place type's name (any case) or its number;
    /// anything else, or nothing, is None.
    /// </summary>
    public class RecyclePlaceTypeConverter : JsonConverter<RecyclePlaceType>
    {
        public override RecyclePlaceType Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            // TryGetInt32 fails for fractions or out-of-range numbers such as 2.5, and IsDefined
            // rejects numbers outside the enum such as 42, so both fall through to None.
            if (reader.TokenType == JsonTokenType.Number && reader.TryGetInt32(out var number) && Enum.IsDefined(typeof(RecyclePlaceType), number))
            {
                return (RecyclePlaceType)number;
            }

            // Enum.TryParse also accepts numeric strings such as "99", which yield an undefined
            // value; IsDefined screens those out.
            if (reader.TokenType == JsonTokenType.String
                && Enum.TryParse<RecyclePlaceType>(reader.GetString(), true, out var placeType)
                && Enum.IsDefined(placeType))
            {
                return placeType;
            }

            return RecyclePlaceType.None;
        }

        public override void Write(Utf8JsonWriter writer, RecyclePlaceType value, JsonSerializerOptions options)
        {
            // Writes the name, so a written value reads back through the string branch.
            writer.WriteStringValue(value.ToString());
        }
    }
}
