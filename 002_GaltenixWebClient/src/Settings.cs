/*
 * Holds string settings for the client: API and API management addresses, several site URLs, a
 * maps URL and an Application Insights instrumentation key.
 */
namespace Galtenix.Web.Client
{
    public class Settings
    {
        public string ApiBaseUrl { get; set; }
        public string ApiManagementAddress { get; set; }
        public string CompanyUrl { get; set; }
        public string PrivateUrl { get; set; }
        public string JobUrl { get; set; }
        public string ApartmentsUrl { get; set; }
        public string PressReleaseUrl { get; set; }
        public string GoogleMapsUrl { get; set; }
        public string ApplicationInsightsInstrumentationKey { get; set; }
    }
}
