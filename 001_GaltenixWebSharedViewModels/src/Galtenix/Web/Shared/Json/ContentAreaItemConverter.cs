/*
 * Reads a JSON content area item into a ContentAreaItem that wraps the model named by the last
 * entry of its contentType array. The static TypeMap starts empty and is filled only from the
 * model resolver, merged under a lock on each Read. Lookups take the same lock. Unmapped names
 * give null, and parsing errors are not caught here, so they reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Galtenix.Web.Shared.Json.ContentArea;

namespace Galtenix.Web.Shared.Json
{
    public class ContentAreaItemConverter : JsonConverter<Galtenix.Web.Shared.Json.ContentArea.ContentAreaItem>
    {
        /// <summary>
        /// Shared across instances and threads, hence the lock around each access in Read; keys
        /// compare ignoring case.
        /// </summary>
        public static readonly Dictionary<string, Type> TypeMap = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);

        private readonly IModelResolver _modelResolver;

        public ContentAreaItemConverter()
        {
            _modelResolver = new ModelResolver();
        }

        public override Galtenix.Web.Shared.Json.ContentArea.ContentAreaItem Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var typeMap = _modelResolver.GetContentTypes();
            lock (TypeMap)
            {
                foreach (var mapping in typeMap)
                {
                    if (!TypeMap.ContainsKey(mapping.Key))
                    {
                        TypeMap.Add(mapping.Key, mapping.Value);
                    }
                }
            }

            // The struct copy keeps the start position for the deserialize below, while ParseValue
            // advances the original reader past the item as the serializer expects.
            var copyReader = reader;
            using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
            {
                JsonElement root = doc.RootElement;
                var contentTypeObject = root.GetProperty("contentType");
                // Last is base type.
                string contentType = contentTypeObject.EnumerateArray().Last().GetString();

                Type targetType = null;
                bool found;
                lock (TypeMap)
                {
                    found = !string.IsNullOrEmpty(contentType) && TypeMap.TryGetValue(contentType, out targetType);
                }

                if (found)
                {
                    // Including ContentAreaItemConverter lets content areas nested inside the
                    // item's model be read by this same logic.
                    var opt = new JsonSerializerOptions()
                    {
                        PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                        Converters =
                            {
                                new MarkupStringConverter(),
                                new XHtmlStringConverter(),
                                new ContentAreaItemConverter()
                            }
                    };

                    // Deserialize the target type as usual; its converters should kick in
                    return new ContentAreaItem(JsonSerializer.Deserialize(ref copyReader, targetType, opt))
                    {
                        ContentType = contentType,
                        Content = JsonSerializer.Deserialize(root.ToString(), targetType, opt)
                    };
                }

                // An empty or unmapped contentType returns null, not an error model as the block
                // and page converters do.
                return null;
            }
        }

        public override void Write(Utf8JsonWriter writer, ContentAreaItem value, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }
    }
}
