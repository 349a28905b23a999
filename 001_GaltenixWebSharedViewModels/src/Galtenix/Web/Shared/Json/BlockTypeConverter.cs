/*
 * Turns one JSON block object into its concrete block view model. Read parses the object to take a
 * type name from the last entry of its contentType array. It looks that name up in the shared
 * TypeMap, which it first tops up from the model resolver. It then deserializes the same JSON
 * again, from a saved copy of the reader, into the mapped type. A JSON null, an unknown name or
 * any exception inside Read yields an ErrorBlockViewModel instead of a block, and writing is not
 * supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using Microsoft.AspNetCore.Components;
using Galtenix.Web.Shared.ViewModels.Blocks;
using Galtenix.Web.Shared.ViewModels.Api;

namespace Galtenix.Web.Shared.Json
{
    /// <summary>
    /// Json converter for block models.
    /// Resolves the json object property contentType to resolve the model type for the json object being parsed.
    /// Expects that the BlockBaseViewModel is used as base class (or at least contains the property contentType).
    /// </summary>
    public class BlockTypeConverter : JsonConverter<BlockBaseViewModel>
    {
        /// <summary>
        /// Static, so every converter instance shares it; keys compare ignoring case, so
        /// "contentblock" also resolves to ContentBlockViewModel. Read adds resolver types here at
        /// run time.
        /// </summary>
        public static readonly Dictionary<string, Type> TypeMap = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "ContentBlock", typeof(ContentBlockViewModel) },
            { "IconQuickLinkBlock", typeof(IconQuickLinkBlockViewModel) },
            { "ImagePuffBlock", typeof(ImagePuffBlockViewModel) },
            { "AdvancedBulletBlock", typeof(AdvancedBulletBlockViewModel) },
            { "AdvancedLinkListBlock", typeof(AdvancedLinkListBlockViewModel) },
            { "IframeBlock", typeof(IframeBlockViewModel) },
            { "MediaBlock", typeof(MediaBlockViewModel) },
            { "JobListBlock", typeof(JobListBlockViewModel) },
            { "SmallJobListBlock", typeof(SmallJobListBlockViewModel) },
            { "NeighborhoodMapBlock", typeof(NeighborhoodMapBlockViewModel) },
            { "NeighborhoodSearchBlock", typeof(NeighborhoodSearchBlockViewModel) },
            { "LinkBlock", typeof(LinkBlockViewModel) },
            { "KundoBlock", typeof(KundoBlockViewModel) },
            { "KundoBlockSmall", typeof(KundoBlockSmallViewModel) },
            { "GarbageCollectionSearchBlock", typeof(GarbageCollectionSearchBlockViewModel) },
            { "ApartmentListBlock", typeof(ApartmentListBlockViewModel) },
            { "RecyclingStationMapsBlock", typeof(RecyclingStationMapBlockViewModel) },
            { "RecycleOpeningHoursBlock", typeof(RecycleOpeningHoursBlockViewModel) },
            { "ExpandableBlock", typeof(ExpandableBlockViewModel) },
            { "ContainerBlock", typeof(ContainerBlockViewModel) },
            { "ButtonBlock", typeof(ButtonBlockViewModel) },
            { "SlideshowBlock", typeof(SlideShowBlockViewModel) },
            { "NewsListBlock", typeof(NewsListBlockViewModel) },
            { "CustomerServiceInfoBlock", typeof(CustomerServiceInfoBlockViewModel) },
            { "QuoteBlock", typeof(QuoteBlockViewModel) },
            { "ListBlock", typeof(ListBlockViewModel) },
            { "ContactBlock", typeof(ContactBlockViewModel) },
            { "OverviewBlock", typeof(OverviewBlockViewModel)},
            { "FolderDocumentListBlock", typeof(FolderDocumentListBlockViewModel)},
            { "OfflineInfoBlock", typeof(OfflineInfoBlockViewModel)},
            { "RecycleCentralAreaMapsBlock", typeof(RecycleCentralAreaMapsBlockViewModel) },
            { "RecycleMapsBlock", typeof(RecycleMapsBlockViewModel) },
            { "PieChartBlock", typeof(PieChartBlockViewModel)},
            { "LineChartBlock", typeof(LineChartBlockViewModel)},
            { "OutageBlock", typeof(OutageBlockViewModel) },
            { "NewspaperArticleBlock", typeof(NewspaperArticleBlockViewModel) },
            { "BlogBlock", typeof(BlogBlockViewModel) },
            { "MeterChangeBlock", typeof(MeterChangeBlockViewModel) },
            
         };


        private readonly IModelResolver _modelResolver;
 
        public BlockTypeConverter()
        {
            _modelResolver = new ModelResolver();
        }

        public override bool CanConvert(Type type)
        {
            // Accepts BlockBaseViewModel and every derived type, so a registered instance also
            // handles properties and list items declared as a concrete block type.
            return typeof(BlockBaseViewModel).IsAssignableFrom(type);
        }

        public override BlockBaseViewModel Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            try
            {
                var typeMap = _modelResolver.GetContentTypes();
                // Runs on every Read; a key already present, whether built in or added earlier,
                // keeps its type, and the ContainsKey check stops Add from throwing on a
                // duplicate, including one that differs only in case.
                foreach (var mapping in typeMap)
                {
                    if (!TypeMap.ContainsKey(mapping.Key))
                    {
                        TypeMap.Add(mapping.Key, mapping.Value);
                    }
                }

                if (reader.TokenType == JsonTokenType.Null)
                {
                    // May be stupid but tries to display any json that fails to parse
                    var ermodel = new ErrorBlockViewModel();
                    ermodel.ErrorModel = new ErrorModel($"BlockTypeConverter: TokenType is NULL {reader.TokenType}");
                    return ermodel;
                }

                // Utf8JsonReader is a struct, so this copy stays at the start of the object while
                // ParseValue moves the original past it, leaving the serializer's reader at the
                // end of the value as a converter must.
                var copyReader = reader;
                using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
                {
                    JsonElement root = doc.RootElement;
                    // A missing contentType, a non-array value or an empty array throws here and
                    // ends in the catch below.
                    var contentTypeObject = root.GetProperty("contentType");
                    // Last is base type.
                    string contentType = contentTypeObject.EnumerateArray().Last().GetString();

                    // Example: an array ending in "ImagePuffBlock" maps to
                    // ImagePuffBlockViewModel; a null or empty last entry skips the lookup and
                    // falls through to the error model.
                    if (!string.IsNullOrEmpty(contentType) && TypeMap.TryGetValue(contentType, out var targetType))
                    {
                        // Deserialize the target type as usual; its converters should kick in
                        var opt = new JsonSerializerOptions()
                        {
                            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                            Converters =
                            {
                                new MarkupStringConverter(),
                                new XHtmlStringConverter(),
                                new ContentAreaItemConverter(),
                                new RecyclePlaceTypeConverter()
                            }
                        };

                        // The fresh options leave this converter out: because CanConvert accepts
                        // the target type, including it would send the same object straight back
                        // into Read. A mapped type not derived from BlockBaseViewModel comes back
                        // as null from the as cast.
                        return JsonSerializer.Deserialize(ref copyReader, targetType, opt) as BlockBaseViewModel;
                    }

                    // Reached for an empty or unmapped name, which the message repeats.
                    var model = new ErrorBlockViewModel();
                    model.ErrorModel = new ErrorModel("BlockTypeConverter: Error reading " + contentType);
                    return model;
                }
            }
            catch (Exception ex)
            {
                // The exception is returned inside the error model, with the requested type in the
                // message, instead of being rethrown.
                var model = new ErrorBlockViewModel();
                model.ErrorModel = new ErrorModel($"BlockTypeConverter: Error reading {typeToConvert}", ex);
                return model;
            }
        }

        public override void Write(Utf8JsonWriter writer, BlockBaseViewModel value, JsonSerializerOptions options)
        {
            // Read-only converter: serializing a block with it registered throws.
            throw new NotSupportedException();
        }
    }
}
