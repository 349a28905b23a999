/*
 * Shows a map of meter-replacement zones drawn by a JavaScript maps module, with three status
 * checkboxes and an info panel for the zone the user picks. After the first render the component
 * hands the script a DotNetObjectReference to itself, the map element id and the map settings.
 * When a zone is clicked, the script calls SetSelectItem with a ZoneInfo, which is stored and
 * re-rendered as the panel. Changing a checkbox updates its flag and then sends the status codes
 * still shown to maps.filterGeoMap; the codes are 0 planned, 1 ongoing and 2 complete throughout.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Galtenix.Web.Client.Extensions;
using Galtenix.Web.Client.Services;
using Galtenix.Web.Shared.ViewModels.Blocks;

namespace Galtenix.Web.Client.Components.Blocks
{
    public class MeterChangeBlock : ComponentBase, IDisposable
    {
        /// <summary>
        /// Reference the script keeps for calling SetSelectItem; it is created once, on the first
        /// render.
        /// </summary>
        private DotNetObjectReference<MeterChangeBlock> dotNetHelper;
        [Parameter]
        public string Id { get; set; }
        [Parameter]
        public MeterChangeBlockViewModel ViewModel { get; set; }
        [Inject]
        protected IApiRequestService<ApiManagementType> RequestService { get; set; }
        /// <summary>
        /// Zone last reported by the script; null hides the info panel.
        /// </summary>
        protected ZoneInfo? SelectedZone { get; set; }
        /// <summary>
        /// The filter flags start true, matching the checked attribute that every box gets
        /// unconditionally, so every status is visible at load.
        /// </summary>
        protected bool ShowOngoing { get; set; } = true;
        protected bool ShowPlanned { get; set; } = true;
        protected bool ShowComplete { get; set; } = true;

        [Inject]
        public IJSRuntime jsRuntime { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row googlemapblock");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-12");
            // Static search box, identified by the id pac-input rather than bound to component
            // state.
            builder.AddMarkupContent(4, "<input id=\"pac-input\" class=\"controls\" type=\"text\" placeholder=\"Search Box\">\n        ");

            builder.OpenElement(5, "input");
            builder.AddAttribute(6, "type", "checkbox");
            builder.AddAttribute(7, "checked");
            // The oninput binder stores the box's new state in ShowPlanned, and onchange then
            // calls FilterByStatus, which reads that flag. Sending the right filter therefore
            // relies on browsers firing input before change on a checkbox.
            builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, _ => FilterByStatus()));
            builder.AddAttribute(9, "value", BindConverter.FormatValue(ShowPlanned));
            builder.AddAttribute(10, "oninput", EventCallback.Factory.CreateBinder(this, (bool value) => ShowPlanned = value, ShowPlanned));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenElement(11, "label");
            builder.AddContent(12, "Planerade");
            builder.CloseElement();
            builder.AddMarkupContent(13, "\n        ");

            builder.OpenElement(14, "input");
            builder.AddAttribute(15, "type", "checkbox");
            builder.AddAttribute(16, "checked");
            builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, _ => FilterByStatus()));
            builder.AddAttribute(18, "value", BindConverter.FormatValue(ShowOngoing));
            builder.AddAttribute(19, "oninput", EventCallback.Factory.CreateBinder(this, (bool value) => ShowOngoing = value, ShowOngoing));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenElement(20, "label");
            builder.AddContent(21, "Pågående");
            builder.CloseElement();
            builder.AddMarkupContent(22, "\n        ");

            // Box labels map to codes as Planerade 0, Pågående 1 and Avslutade 2, the same codes
            // FilterByStatus sends.
            builder.OpenElement(23, "input");
            builder.AddAttribute(24, "type", "checkbox");
            builder.AddAttribute(25, "checked");
            builder.AddAttribute(26, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, _ => FilterByStatus()));
            builder.AddAttribute(27, "value", BindConverter.FormatValue(ShowComplete));
            builder.AddAttribute(28, "oninput", EventCallback.Factory.CreateBinder(this, (bool value) => ShowComplete = value, ShowComplete));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.OpenElement(29, "label");
            builder.AddContent(30, "Avslutade");
            builder.CloseElement();
            builder.AddMarkupContent(31, "\n        ");
            // A plain HTML onclick, so the call goes straight to the maps script and never through
            // Blazor.
            builder.AddMarkupContent(32, "<a onclick=\"maps.selectGeoMapFeature('geogoogle-map');\">check if point is inside</a>\n        ");
            // This id must match the "geogoogle-map" string passed to initGeoMap and filterGeoMap,
            // since those calls name the map by it.
            builder.AddMarkupContent(33, "<div class=\"map-container\"><div id=\"geogoogle-map\" class=\"googlemap\"></div></div>");

            // The panel sits after the map in the same column and is rebuilt each time
            // SetSelectItem stores a new zone.
            if (SelectedZone != null)
            {
                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "meterinfo-panel");
                builder.OpenElement(36, "div");
                builder.OpenElement(37, "h3");
                builder.AddContent(38, SelectedZone.name);
                builder.CloseElement();
                // An ongoing zone shows completed against total for each meter type; for example,
                // completedEl 12 and totalEl 40 render as "El: 12 av 40 klara".
                if (SelectedZone.status == 1)
                {
                    builder.OpenElement(39, "p");
                    builder.AddContent(40, "Pågående");
                    builder.CloseElement();
                    builder.AddMarkupContent(41, "\n                        ");
                    builder.OpenElement(42, "p");
                    builder.AddMarkupContent(43, "\n                            Startdatum: ");
                    builder.AddContent(44, GetDateFormat(SelectedZone.status, SelectedZone.start));
                    builder.AddMarkupContent(45, "<br>\n                            Beräknat slutdatum: ");
                    builder.AddContent(46, GetDateFormat(SelectedZone.status, SelectedZone.end));
                    builder.CloseElement();
                    builder.AddMarkupContent(47, "\n                        ");
                    builder.OpenElement(48, "p");
                    builder.AddMarkupContent(49, "\n                            El:  ");
                    builder.AddContent(50, SelectedZone.completedEl);
                    builder.AddContent(51, " av ");
                    builder.AddContent(52, SelectedZone.totalEl);
                    builder.AddMarkupContent(53, " klara<br>\n                            Fjärrvärme:  ");
                    builder.AddContent(54, SelectedZone.completedFv);
                    builder.AddContent(55, " av ");
                    builder.AddContent(56, SelectedZone.totalFv);
                    builder.AddMarkupContent(57, " klara<br>\n                            VA:  ");
                    builder.AddContent(58, SelectedZone.completedVa);
                    builder.AddContent(59, " av ");
                    builder.AddContent(60, SelectedZone.totalVa);
                    builder.AddMarkupContent(61, " klara<br>");
                    builder.CloseElement();
                }
                else if (SelectedZone.status == 2)
                {
                    builder.AddMarkupContent(62, "<p>Avslutad</p>\n                        ");
                    builder.OpenElement(63, "p");
                    builder.AddMarkupContent(64, "\n                            Startdatum: ");
                    builder.AddContent(65, GetDateFormat(SelectedZone.status, SelectedZone.start));
                    builder.AddMarkupContent(66, "<br>\n                            Klar: ");
                    builder.AddContent(67, GetDateFormat(SelectedZone.status, SelectedZone.end));
                    builder.CloseElement();
                    builder.AddMarkupContent(68, "\n                        ");
                    builder.OpenElement(69, "p");
                    builder.AddMarkupContent(70, "\n                            El:  ");
                    builder.AddContent(71, SelectedZone.completedEl);
                    builder.AddMarkupContent(72, " bytta<br>\n                            Fjärrvärme:  ");
                    builder.AddContent(73, SelectedZone.completedFv);
                    builder.AddMarkupContent(74, "  bytta<br>\n                            VA:  ");
                    builder.AddContent(75, SelectedZone.completedVa);
                    builder.AddMarkupContent(76, "  bytta<br>");
                    builder.CloseElement();
                }
                else
                {
                    builder.AddMarkupContent(77, "<p>Planerad</p>\n                        ");
                    builder.OpenElement(78, "p");
                    builder.AddMarkupContent(79, "\n                            Beräknat startdatum: ");
                    builder.AddContent(80, GetDateFormat(SelectedZone.status, SelectedZone.start));
                    builder.AddMarkupContent(81, "<br>\n                            Beräknat slutdatum: ");
                    builder.AddContent(82, GetDateFormat(SelectedZone.status, SelectedZone.end));
                    builder.CloseElement();
                    builder.AddMarkupContent(83, "\n                        ");
                    builder.OpenElement(84, "p");
                    builder.AddMarkupContent(85, "\n                            El:  ");
                    builder.AddContent(86, SelectedZone.totalEl);
                    builder.AddMarkupContent(87, " <br>\n                            Fjärrvärme:  ");
                    builder.AddContent(88, SelectedZone.totalFv);
                    builder.AddMarkupContent(89, "<br>\n                            VA:  ");
                    builder.AddContent(90, SelectedZone.totalVa);
                    builder.AddMarkupContent(91, "<br>");
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        protected override async Task OnInitializedAsync()
        {
            await base.OnInitializedAsync();
        }

        protected async Task CloseInfoWindow()
        {
        }

        /// <summary>
        /// Formats either a start or an end date; a missing value shows as "-".
        /// </summary>
        protected string GetDateFormat(int status, DateTime? start)
        {
            if (!start.HasValue)
                return "-";
            return start.Value.ToRealLocalDefaultString();
        }

        /// <summary>
        /// Collects the codes of the ticked boxes and passes them to the script. For example, with
        /// only Ongoing unticked the list is [0, 2], and with every box unticked an empty list is
        /// sent.
        /// </summary>
        protected async Task FilterByStatus()
        {
            var list = new List<int>();

            if (ShowPlanned)
                list.Add(0);
            if (ShowOngoing)
                list.Add(1);
            if (ShowComplete)
                list.Add(2);

            await jsRuntime.InvokeVoidAsync("maps.filterGeoMap", new object[] { "geogoogle-map", list });
        }



        /// <summary>
        /// JavaScript calls this by the method name handed to initGeoMap, so renaming it breaks the
        /// callback. StateHasChanged is needed because the call does not come from a Blazor event.
        /// </summary>
        [JSInvokable]
        public async Task SetSelectItem(ZoneInfo id)
        {
            Console.WriteLine($"SetSelectItem: {id?.name} {id?.totalEl}", id);
            SelectedZone = id;
            StateHasChanged();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // loadScript runs after every render, not only the first; the initialisation below
            // happens once.
            await jsRuntime.InvokeVoidAsync("maps.loadScript");

            if (firstRender)
            {
                // Created before initGeoMap so the script receives a live reference for calling
                // back into this instance.
                dotNetHelper = DotNetObjectReference.Create(this);

                // Settings passed to the script: the address it fetches zone data from, the
                // starting zoom level, and the centre latitude and longitude.
                var api = new { url = "/api/meterchange/geojson", zoom = 10, lat = 59.13081704621331650, lng = 17.636454145410188 };
                // The map is initialised only when InfrastructureExtensions.WasmRequest returns
                // true; otherwise the zone-selection callback is never wired up.
                if (InfrastructureExtensions.WasmRequest())
                    await jsRuntime.InvokeVoidAsync("maps.initGeoMap", new object[] { dotNetHelper, "geogoogle-map", api, "SetSelectItem" });
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        public void Dispose()
        {
            dotNetHelper?.Dispose();
        }
        /// <summary>
        /// Shape of the zone object received from the script. Each totalX counts the meters of one
        /// kind in the zone and each completedX those already replaced; El, Fv and Va appear in the
        /// panel as El, Fjärrvärme and VA.
        /// </summary>
        public class ZoneInfo
        {
            public string name { get; set; }
            public int status { get; set; }
            public DateTime? start { get; set; }
            public DateTime? end { get; set; }
            public int totalEl { get; set; }
            public int totalVa { get; set; }
            public int totalFv { get; set; }
            public int completedEl { get; set; }
            public int completedVa { get; set; }
            public int completedFv { get; set; }

        }
    }
}
