// Stand-in for the CMS site that hosts the client (not available here): it renders the host page
// that brings up the WebAssembly client, serves the client's files and the browser libraries, and
// answers the client's API routes from the data files under data/.
using ContentHost;
using Microsoft.Extensions.FileProviders;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddRazorPages();
var dataPath = Path.Combine(builder.Environment.ContentRootPath, builder.Configuration["ContentHost:DataPath"] ?? "data");
builder.Services.AddSingleton(new ContentStore(dataPath));

var app = builder.Build();

app.MapStaticAssets();
// The npm packages the host page loads, under /lib.
app.UseStaticFiles(new StaticFileOptions
{
    FileProvider = new PhysicalFileProvider(Path.Combine(builder.Environment.ContentRootPath, "node_modules")),
    RequestPath = "/lib"
});
app.MapSearchApi();
app.MapNewsApi();
app.MapExternalServicesApi();
app.MapRecyclingApi();
app.MapHousingApi();
app.MapFormsApi();
app.MapCustomerLoginApi();
app.MapBankIdStandIn();
app.MapContentApi();
app.MapRazorPages();
app.MapFallbackToPage("/_Host");

app.Run();

public partial class Program
{
}
