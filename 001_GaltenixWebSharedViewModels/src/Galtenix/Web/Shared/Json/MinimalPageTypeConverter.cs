/*
 * Reads a JSON page object into its concrete page view model. Read merges the resolver's page type
 * map into the shared, case-insensitive TypeMap under a lock. It then parses the object to take
 * the type name from the last entry of its contentType array. Finally it deserializes the object
 * again, from a saved reader copy, into the mapped type using the options from CreateOptions. A
 * JSON null, an unmapped name or any exception inside Read yields an ErrorPageViewModel, and
 * writing is not supported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Web;

using Galtenix.Web.Shared.ViewModels;
using Galtenix.Web.Shared.ViewModels.Pages;
using Galtenix.Web.Shared.Json.ContentArea;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Shared.Json
{
    /// <summary>
    /// Json converter for page models loaded from the published site statics.
    /// Resolves the json object property contentType to resolve the model type for the json object being parsed.
    /// Expects that the PageBaseViewModel is used as base class (or at least contains the property contentType).
    /// </summary>
    public class MinimalPageTypeConverter : JsonConverter<PageBaseViewModel>
    {
        /// <summary>
        /// Built-in page names; keys ignore case, and Read adds resolver types only for names not
        /// already listed.
        /// </summary>
        public static readonly Dictionary<string, Type> TypeMap = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
        {
            { "ArticlePage", typeof(ArticlePageViewModel) },
            { "StartPage", typeof(StartPageViewModel) },
            { "CollectionPage", typeof(CollectionPageViewModel) },
            { "TabPage", typeof(TabPageViewModel) },
            { "SubPage", typeof(SubPageViewModel) },
            { "OverviewPage", typeof(OverviewPageViewModel) },
            { "SearchPage", typeof(SearchPageViewModel) },
            { "NewsListPage", typeof(NewsListPageViewModel) },
            { "NewsPage", typeof(NewsPageViewModel)},
            { "JobPage", typeof(JobPageViewModel) },
            { "NeighborhoodPage", typeof(NeighborhoodPageViewModel) },
            { "RecyclingStationPage", typeof(RecyclingStationPageViewModel)},
            { "PressReleasePage", typeof(PressReleasePageViewModel)},
            { "BlogPage", typeof(BlogPageViewModel)},
            { "CampaignPage", typeof(CampaignPageViewModel)},
            { "RecyclingGuidePage", typeof(RecyclingGuidePageViewModel)},
            { "RecyclingGuideResultPage", typeof(RecyclingGuideResultPageViewModel)},
            { "DigitalFolderStartPage", typeof(DigitalFolderStartPageViewModel) },
            { "DigitalFolderChapterPage", typeof(DigitalFolderChapterPageViewModel) },
            { "NewspaperArticlePage", typeof(NewspaperArticlePageViewModel) },
            { "NewspaperCoverPage", typeof(NewspaperCoverPageViewModel) },
            { "NewspaperLandingPage", typeof(NewspaperLandingPageViewModel)},
            { "MeterChangePage", typeof(MeterChangePageViewModel) },
        };

        private readonly IModelResolver _modelResolver;
         private readonly Assembly[] _assemblies = AppDomain.CurrentDomain.GetAssemblies();


        public MinimalPageTypeConverter()
        {
            _modelResolver = new ModelResolver();
        }

        public override bool CanConvert(Type type)
        {
            // Matches PageBaseViewModel and all derived types, so once registered, properties or
            // lists of any page type go through Read.
            return typeof(PageBaseViewModel).IsAssignableFrom(type);
        }

        private IEnumerable<Type> GetImplementingTypes(Type itype)
        {
            var types = _assemblies.SelectMany(s => s.GetTypes());

            if (itype.IsInterface)
            {
                return types.Where(x => x.GetInterfaces().Contains(itype));
            }
            else
            {
                return types.Where(x => x.BaseType != null && x.BaseType.Equals(itype));
            }
        }

        public override PageBaseViewModel Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            try
            {
                // Uses the generic GetTypeMap keyed on PageBaseViewModel rather than
                // GetContentTypes, which the block converter calls.
                var typeMap = _modelResolver.GetTypeMap<PageBaseViewModel>();

                // The lock keeps concurrent Reads from changing the static map at the same time;
                // existing keys, built in or added earlier, keep their type.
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

                if (reader.TokenType == JsonTokenType.Null)
                {
                    // May be stupid but tries to display any json that fails to parse
                    var ermodel = new ErrorPageViewModel();
                    ermodel.ErrorModel = new ErrorModel($"PageTypeConverter: TokenType is NULL {reader.TokenType}");
                    return ermodel;
                }

                // The struct copy stays at the start of the object for the final deserialize,
                // while ParseValue moves the original reader past it as the serializer expects.
                var copyReader = reader;
                using (JsonDocument doc = JsonDocument.ParseValue(ref reader))
                {
                    JsonElement root = doc.RootElement;
                    // A missing contentType, a non-array value or an empty array throws here and
                    // is turned into an error page by the catch.
                    var contentTypeObject = root.GetProperty("contentType");
                    // The last item in the contentType node is the base type.
                    var contentType = contentTypeObject.EnumerateArray().Last().GetString();

                    Type targetType = null;
                    bool hasType;
                    lock (TypeMap)
                    {
                        // Example: an array ending in "newspage" still finds NewsPageViewModel
                        // through the case-insensitive comparer; a null or empty name skips the
                        // lookup.
                        hasType = !string.IsNullOrEmpty(contentType) && TypeMap.TryGetValue(contentType, out targetType);
                    }

                    if (hasType)
                    {
                        // Deserialize the target type as usual; its converters should kick in
                        var opt = CreateOptions();

                        // CreateOptions omits this converter, which would otherwise claim the
                        // target page type and recurse into Read. A mapped type not derived from
                        // PageBaseViewModel gives null from the as cast.
                        return JsonSerializer.Deserialize(ref copyReader, targetType, opt) as PageBaseViewModel;
                    }

                    // Reached for an empty or unmapped name, which the message repeats.
                    var model = new ErrorPageViewModel();
                    model.ErrorModel = new ErrorModel("PageTypeConverter: Error reading " + contentType);
                    return model;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from parsing or deserializing are returned in the error model,
                // together with the requested type, instead of propagating.
                var model = new ErrorPageViewModel();
                model.ErrorModel = new ErrorModel($"PageTypeConverter: Error reading {typeToConvert}", ex);
                return model;
            }
        }

        /// <summary>
        /// The options the page's own properties are read with.
        /// </summary>
        protected virtual JsonSerializerOptions CreateOptions()
        {
            // Builds new options on each call, so every page read gets its own instance;
            // overriding this method changes how page properties such as markup strings are read.
            return new JsonSerializerOptions()
            {
                PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
                Converters =
                {
                    new MarkupStringConverter(),
                    new SimpleXHtmlStringConverter()
                }
            };
        }

        public override void Write(Utf8JsonWriter writer, PageBaseViewModel value, JsonSerializerOptions options)
        {
            // Read-only converter: serializing a page with it registered throws.
            throw new NotSupportedException();
        }
    }
}
