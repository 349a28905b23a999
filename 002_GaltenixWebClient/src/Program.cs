/*
 * Starts the Blazor WebAssembly client and registers its services. Main reads the
 * ApiManagementAddress and DisableApiManagement settings. It passes them, with the host's base
 * address, to ConfigureClientServices, then builds and runs the host. Two named HTTP clients get
 * the same JSON, Swedish-language and caching headers, and the "ApiM" client targets the API
 * management address unless that is switched off. The remaining calls register data services,
 * state containers, browser helpers and storage factories under transient, scoped or singleton
 * lifetimes.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using BlazorPro.BlazorSize;
using IndexedDB.Blazor;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Galtenix.Web.Client.Factories;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared;
using Blazored.LocalStorage;

namespace Galtenix.Web.Client
{
    public class Program
    {
        public static async Task Main(string[] args)
        {
            var builder = WebAssemblyHostBuilder.CreateDefault(args);
            var services = builder.Services;
            var webassemblyEnv = builder.HostEnvironment;
            var apiManagementAddress = builder.Configuration.GetSection("ApiManagementAddress").Value;
            // A missing or unparseable value leaves the flag false, so API management stays on;
            // "true" or "True" gives true.
            bool.TryParse(builder.Configuration.GetSection("DisableApiManagement").Value, out bool disableApiManagement);
            ConfigureClientServices(services, webassemblyEnv.BaseAddress, webassemblyEnv.Environment, apiManagementAddress, disableApiManagement);
            // All registration must happen before Build, because the service collection cannot be
            // changed once the provider is built.
            await builder.Build().RunAsync();
        }

        /// <summary>
        /// Works only from its arguments, so the host's base address and the API management
        /// settings are supplied by the caller rather than read here.
        /// </summary>
        public static void ConfigureClientServices(IServiceCollection services, string baseAddress, string environment, string apiManagementAddress, bool disableApiManagement)
        {
            services.AddHttpClient("Default", client =>
            {
                client.BaseAddress = new Uri(baseAddress);
                // Clearing first means the client sends only the headers added below.
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("accept-language", "sv");
                // Added to every request from this client as "Cache-Control: public", since
                // NoCache is false.
                client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = false, Public = true };
            });

            services.AddHttpClient("ApiM", client =>
            {
                // With the flag true, "ApiM" calls go to the same origin as "Default". Otherwise
                // apiManagementAddress must be an absolute URI, since the Uri constructor throws
                // on null or relative input each time the client is created.
                if (disableApiManagement)
                {
                    client.BaseAddress = new Uri(baseAddress);
                }
                else
                {
                    client.BaseAddress = new Uri(apiManagementAddress);
                }
                client.DefaultRequestHeaders.Clear();
                client.DefaultRequestHeaders.Add("Accept", "application/json");
                client.DefaultRequestHeaders.Add("accept-language", "sv");
                client.DefaultRequestHeaders.CacheControl = new CacheControlHeaderValue() { NoCache = false, Public = true };
            });

            // These two registrations differ only in their marker type argument, so a consumer
            // picks one by asking for that closed interface type.
            services.AddScoped<IApiRequestService<DefaultApiType>, ApiRequestService<DefaultApiType>>();
            services.AddScoped<IApiRequestService<ApiManagementType>, ApiRequestService<ApiManagementType>>();
            // AddHttpClient registers the factory's default handler-builder filters, including its
            // logging one. Removing them after those calls stops them from wrapping the named
            // clients' handlers; removing them earlier would let AddHttpClient add them back.
            services.RemoveAll<Microsoft.Extensions.Http.IHttpMessageHandlerBuilderFilter>();

            // In Blazor WebAssembly a scope lasts for the whole app session, so these scoped
            // services behave much like singletons.
            services.AddScoped<IObjektvisionService, ObjektvisionService>();
            services.AddScoped<IOpenTimesService, OpenTimesService>();
            services.AddScoped<IContentApiService, ContentApiService>();
            services.AddScoped<ICookieService, CookieService>();
            services.AddScoped<ILoginService, LoginService>();
            services.AddScoped<IRecyclingStationService, RecyclingStationService>();
            services.AddScoped<INewsService, NewsService>();
            services.AddScoped<IPressService, PressService>();
            services.AddScoped<IApartmentService, ApartmentService>();
            services.AddScoped<ISearchService, SearchService>();
            services.AddScoped<IObjektvisionService, ObjektvisionService>();
            services.AddScoped<IRecyclingGuideService, RecyclingGuideService>();
            services.AddScoped<IMySortingService, MySortingService>();
            services.AddScoped<IGarbagecollectionService, GarbagecollectionService>();
            services.AddScoped<IResponseStatusHandler, ClientResponseStatus>();

            // Transient services are created anew on every resolution.
            services.AddTransient<NonceService>();
            services.AddTransient<INeighborhoodStreetsFactory, NeighborhoodStreetsFactory>();
            // Each singleton is shared by every component for the app's lifetime, so its state
            // persists across pages.
            services.AddSingleton<IModelResolver, ModelResolver>();
            services.AddSingleton<StateContainerService, StateContainerService>();
            services.AddSingleton<GlobalStateContainerService>();
            services.AddSingleton<SearchStateContainerService>();
            services.AddSingleton<ApartmentsStateContainerService>();
            services.AddSingleton<RecyclingstationsStateContainerService>();
            services.AddSingleton<NewsStateContainerService>();
            services.AddSingleton<PressStateContainerService>();
            services.AddSingleton<OfflineStateContainerService>();
            services.AddSingleton<ObjektvisionStateContainerService>();
            services.AddSingleton<OpenTimesStateContainerService>();
            services.AddSingleton<RecyclingGuideStateContainerService>();
            services.AddScoped<MySortingStateContainerService>();
            services.AddSingleton<NeighbourhoodStateContainerService>();
            services.AddSingleton<MetadataStateContainerService>();

            //BlazorSize
            services.AddMediaQueryService();
            // ResizeListener is registered on top of the media query service added just above.
            services.AddScoped<ResizeListener>();

            //Skickad fil
            services.AddScoped<UploadedFilesService>();

            //LocalStorage
            services.AddBlazoredLocalStorage(config =>
                config.JsonSerializerOptions.WriteIndented = true);

            //IndexedDb
            services.AddScoped<IIndexedDbFactory, IndexedDbFactory>();
			// Repository services are built through this factory rather than resolved directly.
			services.AddScoped<IRepositoryServiceFactory, RepositoryServiceFactory>();
        }
    }
}
