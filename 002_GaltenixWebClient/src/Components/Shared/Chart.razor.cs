/*
 * Builds a settings object for a script-side chart from a ChartConfigModel and fills the legend
 * that the markup renders next to the canvas. OnInitializedAsync picks a builder by chart type,
 * and each builder both sets Legend and returns the object kept in ScriptConfig, so the legend
 * exists before the first render. After each render the component asks the script to load, and on
 * the first render only it hands the id and ScriptConfig to chart.setup. SafeGet lets colours,
 * series names and dash patterns be shorter than the data, reusing their last entry. ChartColors
 * is a separate helper that supplies ordered palettes paired with darker complement colours.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace Galtenix.Web.Client.Components.Shared
{
    public partial class Chart
    {
        /// <summary>
        /// Palettes for callers to fill ChartConfigModel.Colors and ComplementColors; nothing in
        /// the component reads it directly.
        /// </summary>
        public static class ChartColors
        {
            /// <summary>
            /// Maps each light palette colour to its darker complement; keys are matched with
            /// exact, case-sensitive string equality, so "#C7E4F1" would not find the Blue04 entry.
            /// </summary>
            public static Dictionary<string, string> ComplimentColor = new Dictionary<string, string> {
                { Green03, Green03C },
                { Blue03, Blue03C },
                { Red03, Red03C },
                { Red02, Red02C },
                { Green04, Green04C },
                { Blue04, Blue04C },
                { Red04, Red04C },
                { Blue05, Blue05C },
                { Yellow02, Yellow02C },
                { Yellow03, Yellow03C },
            };
            /// <summary>
            /// Ten light colours in the order GetColors returns them, each of which has an entry in
            /// ComplimentColor.
            /// </summary>
            static string[] LightColors = new string[]
            {
            //Grön 03,     Blå 03,     Röd 03,     Röd 02,     Grön 04,     Blå 04,     Röd 04,     Blå 05,     Gul 02,     Gul 03
            Green03,       Blue03,     Red03,      Red02,      Green04,     Blue04,     Red04,      Blue05,     Yellow02,   Yellow03
            };
            /// <summary>
            /// Default palette; only the five values that equal a light colour (Blue04, Red04,
            /// Blue05, Yellow02, Yellow03) have a complement, and the first five pair with
            /// themselves.
            /// </summary>
            static string[] DefaultColors = new string[]
            {
            "#595959", "#46823C",  "#1E78BE",  "#CB4522",  "#D08320", "#c7E4f1",  "#ffe4d6",  "#e3f1f8",  "#ffc960",  "#f9e17a",
            };

            /// <summary>
            /// Each base colour has a matching "C" constant holding its darker complement; both are
            /// used only through the dictionary and palettes above.
            /// </summary>
            private const string Green03 = "#bbd197";
            private const string Green03C = "#A0B87B";
            private const string Blue03 = "#8ec9e2";
            private const string Blue03C = "#7FB3C9";
            private const string Red03 = "#ffc9ad";
            private const string Red03C = "#E6A585";
            private const string Red02 = "#f57d5b";
            private const string Red02C = "#CC6447";
            private const string Green04 = "#dde8cb";
            private const string Green04C = "#C4D4AB";
            private const string Blue04 = "#c7E4f1";
            private const string Blue04C = "#B4D2E0";
            private const string Red04 = "#ffe4d6";
            private const string Red04C = "#E6BEAA";
            private const string Blue05 = "#e3f1f8";
            private const string Blue05C = "#CFE0E8";
            private const string Yellow02 = "#ffc960";
            private const string Yellow02C = "#E6B24C";
            private const string Yellow03 = "#f9e17a";
            private const string Yellow03C = "#EBD05B";

            /// <summary>
            /// Pairs a fill colour with the colour used for borders or hover, as returned by
            /// GetColors.
            /// </summary>
            public record ColorDefinition
            {
                public ColorDefinition(string Color, string ComplimentColor)
                {
                    this.Color = Color;
                    this.ComplimentColor = ComplimentColor;
                }
                public string Color { get; init; }
                public string ComplimentColor { get; init; }

                /// <summary>
                /// Lets callers write var (color, complement) = definition.
                /// </summary>
                public void Deconstruct(out string Color, out string ComplimentColor)
                {
                    Color = this.Color;
                    ComplimentColor = this.ComplimentColor;
                }
            }
            /// <summary>
            /// Returns the chosen palette with firstColor moved or added to the front, each entry
            /// paired with its complement or, when none is known, with itself.
            /// </summary>
            public static ColorDefinition[] GetColors(string firstColor, bool light)
            {
                // ToList copies the static array, so the moves below never change the shared
                // palette.
                List<string> ret = (light ? LightColors : DefaultColors).ToList();

                if (!string.IsNullOrEmpty(firstColor))
                {
                    // Removing before inserting keeps the colour from appearing twice:
                    // GetColors(Red02, true) gives Red02, Green03, Blue03, Red03, Green04, and the
                    // rest, still ten entries.
                    if (ret.Contains(firstColor))
                    {
                        _ = ret.Remove(firstColor);
                    }

                    // A colour not in the palette is added rather than swapped in, so
                    // GetColors("#000000", true) returns eleven entries, the first paired with
                    // itself.
                    ret.Insert(0, firstColor);
                }
                // Null or empty firstColor skips the reordering and returns the palette as is.
                return ret.Select(x => new ColorDefinition(x, ComplimentColor.ContainsKey(x) ? ComplimentColor[x] : x)).ToArray();
            }

        }
        /// <summary>
        /// Must be set before initialization; every builder and the markup read it without a null
        /// check.
        /// </summary>
        [Parameter]
        public ChartConfigModel Config { get; set; }
        [Inject]
        private IJSRuntime JSRuntime { get; set; }
        /// <summary>
        /// Drives the row and column classes in the markup that place the legend beside a pie or
        /// doughnut.
        /// </summary>
        private bool Circle => Config.Type == ChartType.Pie || Config.Type == ChartType.Doughnut;

        /// <summary>
        /// Set by whichever builder ran last; the markup renders nothing while it is null.
        /// </summary>
        private IList<LegendViewModel> Legend { get; set; }
        /// <summary>
        /// Anonymous object that the JS interop call serializes to JSON with the property names as
        /// written here.
        /// </summary>
        object ScriptConfig;

        /// <summary>
        /// Chooses a builder from Config.Type; each call also replaces Legend.
        /// </summary>
        protected override Task OnInitializedAsync()
        {
            if (Config.Type == ChartType.Pie || Config.Type == ChartType.Doughnut)
            {
                ScriptConfig = BuildCircleConfig();
            }
            else
            {
                ScriptConfig = BuildLineConfig();
            }

            // The switch assigns the value that is kept: Pie and Doughnut use the circle builder,
            // Bar the bar builder and Line the default branch.
            switch (Config.Type)
            {
                case ChartType.Pie:
                case ChartType.Doughnut:
                    ScriptConfig = BuildCircleConfig();
                    break;
                case ChartType.Bar:
                    ScriptConfig = BuildBarConfig();
                    break;
                default:
                    ScriptConfig = BuildLineConfig();
                    break;
            }

            return base.OnInitializedAsync();
        }

        /// <summary>
        /// Guards chart.setup so the chart is created at most once for this component instance.
        /// </summary>
        private bool _hasRun = false;
        /// <summary>
        /// Script loading is requested on every render, while setup is only attempted on the first
        /// one.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            // Passes AnyDataLabels so the script side knows whether data labels are needed.
            await JSRuntime.InvokeVoidAsync("chart.loadScript", Config.AnyDataLabels);
            if (firstRender)
            {
                if (_hasRun)
                {
                    return;
                }

                _hasRun = true;
                // Hands the canvas id and the settings built during initialization to the script,
                // which needs the canvas element already rendered.
                await JSRuntime.InvokeVoidAsync("chart.setup", Config.Id, ScriptConfig);
            }
        }

        /// <summary>
        /// Builds settings for pie and doughnut charts, where colours belong to labels rather than
        /// to series.
        /// </summary>
        private object BuildCircleConfig()
        {
            Legend = new List<LegendViewModel>();
            
            // One legend entry per label; Config.Labels must not be null. LineStyle and Length
            // stay unset because the circle legend markup uses neither.
            for (var i = 0; i < Config.Labels.Length; i++)
            {
                Legend.Add(new LegendViewModel
                {
                    Label = Config.Labels[i],
                    Color = SafeGet(Config.Colors, i),
                });
            }

            // Every series in Config.Data becomes a dataset that gets the whole Colors and
            // ComplementColors arrays, so slice i is coloured Colors[i] with border
            // ComplementColors[i] at width 15.
            return new
            {
                id = Config.Id,
                type = Config.Type.ToString().ToLower(),
                data = new
                {
                    datasets = Config.Data.Select(x => new { data = x, backgroundColor = Config.Colors, borderColor = Config.ComplementColors, borderWidth = 15 }).ToArray(),
                    labels = Config.Labels,
                },
                layout = new
                {
                    padding = new
                    {
                        top = 20,
                        bottom = 20,
                        left = 20,
                        right = 20,
                    }
                }
            };
        }

        /// <summary>
        /// Builds grouped or stacked bar settings with a highlighted label and the legend used for
        /// bar hover highlighting.
        /// </summary>
        private object BuildBarConfig()
        {
            // Dash patterns indexed by series; series beyond the eighth reuse the last pattern
            // through SafeGet.
            int[][] lineStyles = new int[][]
            {
                Array.Empty<int>(),
                new int[]
                {
                    30,
                    2
                },
                new int[]
                {
                    10,
                    2
                },
                new int[]
                {
                    4,
                    4
                },
                new int[]
                {
                    2,
                    1
                },
                new int[]
                {
                    20,
                    3,
                    3,
                    3,
                    3,
                    3,
                    3,
                    3
                },
                new int[]
                {
                    12,
                    3,
                    3
                },
                new int[]
                {
                    10,
                    10
                }
            };
            // Intermediate per-series values used only to fill Legend; the datasets sent to the
            // script are built again in the return object.
            var ds = Config.Data.Select((x, i) => new
            {
                label = SafeGet(Config.SeriesNames, i),
                data = x,
                backgroundColor = SafeGet(Config.Colors, i),
                borderColor = SafeGet(Config.Colors, i),
                pointBackgroundColor = SafeGet(Config.Colors, i),
                borderWidth = 5,
                borderDash = SafeGet(lineStyles, i),
                datalabels = new
                {
                    labels = new
                    {
                        value = new
                        {
                            font = new
                            {
                                size = 10,
                                family = "Galtenix Sans",
                            }
                        }
                    }
                },
            }).ToArray();

            // Length is the point count of the series, which the bar legend passes to
            // chart.highlightBar; a null inner data array throws here.
            Legend = ds.Select(x => new LegendViewModel
            {
                Color = x.borderColor,
                Label = x.label,
                LineStyle = GetLineStyles(x.borderDash),
                Length = x.data.Length,
            }).ToList();

            // -1 marks no highlighted label when HiliteLabelIndex is null.
            var hi = Config.HiliteLabelIndex.HasValue ? Config.HiliteLabelIndex.Value : -1;

            // Height is Data.Length - 1 when stacked and (Data.Length - 1) / 2 otherwise, using
            // integer division: five series give 4 or 2, one series gives 0 either way. The
            // highlight text is "-" when no index is set, and the unit annotation and axis title
            // are shown only when their strings are non-empty.
            return new
            {
                id = Config.Id,
                type = Config.Type.ToString().ToLower(),
                anyDataLabels = Config.AnyDataLabels,
                dataLabels = Config.DataLabels,
                data = new
                {
                    datasets = Config.Data.Select((x, i) => new
                    {
                        label = SafeGet(Config.SeriesNames, i),
                        data = x,
                        backgroundColor = SafeGet(Config.Colors, i),
                        hoverBackgroundColor = SafeGet(Config.ComplementColors, i),
                        borderColor = "#595959",
                        hoverBorderColor = "#222222",
                        datalabels = new
                        {
                            labels = new
                            {
                                value = new
                                {
                                    anchor = Config.Stacked ? "center" : "end",
                                    align = Config.Stacked ? "center" : "top",
                                    display = "auto",
                                    font = new
                                    {
                                        size = 10,
                                        family = "Galtenix Sans",
                                    }
                                },
                                hilite = new
                                {
                                    anchor = Config.Stacked ? "end" : "start",
                                    align = "top",
                                    color = "black",
                                    padding = new
                                    {
                                        top = 6,
                                        bottom = 4,
                                        right = 7,
                                        left = 7
                                    },
                                    offset = 10,
                                    borderColor = "#222222",
                                    backgroundColor = "rgba(255, 255, 255, 0.7)",
                                    borderWidth = 1,
                                    borderRadius = 20,
                                    font = new
                                    {
                                        size = 12,
                                        family = "Galtenix Sans",
                                    }
                                }
                            }
                        },
                        borderWidth = new
                        {
                            top = 1,
                            bottom = 1,
                            left = 1,
                            right = 1
                        },
                        borderRadius = 2,
                        barThickness = "flex",
                        borderSkipped = false,
                    }).ToArray(),
                    labels = Config.Labels,
                    hiliteLabel = Config.HiliteLabelIndex.HasValue ? Config.HiliteLabelText: "-",
                    hiliteLabelIndex = hi,
                    height =Config.Stacked ? Config.Data.Length - 1 : (((Config.Data.Length - 1) / 2)),
                },
                interaction = new
                {
                    mode = "nearest",
                    intersect = false
                },
                layout = new
                {
                    padding = new
                    {
                        top = 0,
                        bottom = 20,
                        left = 10,
                        right = 20
                    }
                },
                annotation = new
                {
                    display = !string.IsNullOrEmpty(Config.Unit),
                    content = Config.Unit,
                    position = "start",
                    font = new
                    {
                        weight = "normal",
                        family = "Galtenix Sans",
                    },
                    padding = new
                    {
                        top = 10,
                        bottom = 10,
                        left = 10,
                        right = 15
                    },
                },
                scales = new
                {
                    y = new
                    {
                        title = new
                        {
                            font = new
                            {
                                weight = "normal",
                                family = "Galtenix Sans",
                            },
                        },
                        ticks = new
                        {
                            align = "center",
                            crossAlign = "center",
                            font = new
                            {
                                size = 10,
                                weight = "normal",
                                family = "Galtenix Sans",
                            },
                        },
                        grid = new
                        {
                            display = false
                        },
                        stacked = Config.Stacked,
                    },
                    x = new
                    {
                        title = new
                        {
                            display = !string.IsNullOrEmpty(Config.HorizontalAxisLabel),
                            text = Config.HorizontalAxisLabel,
                            padding = new
                            {
                                top = 10,
                                bottom = 10,
                                left = 15,
                                right = 0
                            },
                            font = new
                            {
                                weight = "normal",
                                family = "Galtenix Sans",
                            },
                        },
                        ticks = new
                        {
                            font = new
                            {
                                size = 10,
                                weight = "normal",
                                family = "Galtenix Sans",
                            },
                        },
                        grid = new
                        {
                            display = false
                        },
                        stacked = Config.Stacked,
                    }
                },
            };
        }

        /// <summary>
        /// Builds line chart settings; each series gets its colour and a dash pattern that the
        /// legend draws with CSS.
        /// </summary>
        private object BuildLineConfig()
        {
            // Same dash patterns as the bar builder, so series i has the same pattern in both
            // chart types.
            int[][] lineStyles = new int[][]
            {
                Array.Empty<int>(),
                new int[]
                {
                    30,
                    2
                },
                new int[]
                {
                    10,
                    2
                },
                new int[]
                {
                    4,
                    4
                },
                new int[]
                {
                    2,
                    1
                },
                new int[]
                {
                    20,
                    3,
                    3,
                    3,
                    3,
                    3,
                    3,
                    3
                },
                new int[]
                {
                    12,
                    3,
                    3
                },
                new int[]
                {
                    10,
                    10
                }
            };
            // Used only to fill Legend; the datasets sent to the script are built again below with
            // the same colour and dash lookups.
            var ds = Config.Data.Select((x, i) => new
            {
                label = SafeGet(Config.SeriesNames, i),
                data = x,
                backgroundColor = SafeGet(Config.Colors, i),
                borderColor = SafeGet(Config.Colors, i),
                pointBackgroundColor = SafeGet(Config.Colors, i),
                borderWidth = 5,
                borderDash = SafeGet(lineStyles, i),
            }).ToArray();

            // LineStyle turns the series' dash pattern into CSS segments, and Length is passed to
            // chart.highlightLine by the legend markup.
            Legend = ds.Select(x => new LegendViewModel
            {
                Color = x.borderColor,
                Label = x.label,
                LineStyle = GetLineStyles(x.borderDash),
                Length = x.data.Length,
            }).ToList();

            // Data label display is the text "auto" or "false" depending on Config.DataLabels, and
            // the y axis keeps its grid while the x axis hides it.
            return new
            {
                id = Config.Id,
                type = Config.Type.ToString().ToLower(),
                dataLabels = Config.DataLabels,
                data = new
                {
                    datasets = Config.Data.Select((x, i) => new
                    {
                        label = SafeGet(Config.SeriesNames, i),
                        data = x,
                        backgroundColor = SafeGet(Config.Colors, i),
                        borderColor = SafeGet(Config.Colors, i),
                        pointBackgroundColor = SafeGet(Config.Colors, i),
                        borderWidth = 5,
                        pointRadius = 2,
                        pointHoverRadius = 2,
                        borderDash = SafeGet(lineStyles, i),
                        datalabels = new
                        {
                            anchor = "end",
                            align = "top",
                            display = Config.DataLabels ? "auto" : "false",
                            font = new
                            {
                                size = 10,
                                family = "Galtenix Sans",
                            },
                        },
                        font = new
                        {
                            size = 10,
                            family = "Galtenix Sans",
                        },
                    }).ToArray(),
                    labels = Config.Labels,
                },
                interaction = new
                {
                    mode = "nearest",
                    intersect = false
                },
                layout = new
                {
                    padding = new
                    {
                        top = 0,
                        bottom = 20,
                        left = 10,
                        right = 20
                    }
                },
                annotation = new
                {
                    display = !string.IsNullOrEmpty(Config.Unit),    
                    content = Config.Unit,
                    position = "start",
                    font = new
                    {
                        weight = "normal",
                        family = "Galtenix Sans",
                    },
                    padding = new
                    {
                        top = 10,
                        bottom = 10,
                        left = 10,
                        right = 15
                    },
                },
                scales = new
                {
                    y = new
                    {
                        title = new
                        {
                            font = new
                            {
                                weight = "normal",
                                family = "Galtenix Sans",
                            },
                        },
                        ticks = new
                        {
                            align = "center",
                            crossAlign = "center",
                            font = new
                            {
                                size = 10,
                                weight = "normal",
                                family = "Galtenix Sans",
                            },
                        }
                    },
                    x = new
                    {
                        title = new
                        {
                            display = !string.IsNullOrEmpty(Config.HorizontalAxisLabel),
                            text = Config.HorizontalAxisLabel,
                            padding = new
                            {
                                top = 10,
                                bottom = 10,
                                left = 15,
                                right = 0
                            },
                            font = new
                            {
                                weight = "normal",
                                family = "Galtenix Sans",
                            },
                        },
                        grid = new
                        {
                            display = false
                        },
                        ticks = new
                        {
                            font = new
                            {
                                size = 10,
                                weight = "normal",
                                family = "Galtenix Sans",
                            },
                        }
                    }
                }
            };
        }

        /// <summary>
        /// Turns a dash pattern into CSS style strings, one per legend segment, so the legend line
        /// looks like the chart line and spans at least 50 pixels.
        /// </summary>
        private string[] GetLineStyles(int[] borderDash)
        {
            List<string> ret = new List<string>();

            // No pattern means a solid line: a single 50px segment.
            if (borderDash.Length == 0)
            {
                ret.Add("width:50px;");
            }
            else
            {
                var w = 0;
                // Whole passes over the pattern repeat until the running width reaches 50, so the
                // values must sum to more than zero or the loop does not end. For [30,2] two
                // passes give 64px and two segments; for [4,4] seven passes give 56px.
                while (w < 50)
                {
                    for (int i = 0; i < borderDash.Length; i += 2)
                    {
                        // Pairs become a dash width and a following gap; a leftover odd value is a
                        // dash with no gap. For [12,3,3] one pass yields 12px with a 3px gap, then
                        // 3px, adding 18, so three passes make six segments.
                        if (borderDash.Length > i + 1)
                        {
                            ret.Add($"width:{borderDash[i]}px; margin-right:{borderDash[i + 1]}px;");
                            w += borderDash[i];
                            w += borderDash[i + 1];
                        }
                        else
                        {
                            ret.Add($"width:{borderDash[i]}px;");
                            w += borderDash[i];
                        }
                    }
                }
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Index past the end returns the last element, so two colours for four series give
        /// Colors[0], Colors[1], Colors[1], Colors[1]. A null array gives an empty string and an
        /// empty array gives null. This non-generic overload is chosen over the generic one for
        /// string arrays.
        /// </summary>
        private string SafeGet(string[] arr, int index)
        {
            if (arr == null)
            {
                return string.Empty;
            }
            if (arr.Length > index)
            {
                return arr[index];
            }

            return arr.LastOrDefault();
        }
        /// <summary>
        /// Same fallback for any element type; a null array returns default(T), which is null for
        /// the int[] dash patterns and would make GetLineStyles throw.
        /// </summary>
        private T SafeGet<T>(T[] arr, int index)
        {
            if (arr == null)
            {
                return default;
            }
            if (arr.Length > index)
            {
                return arr[index];
            }

            return arr.LastOrDefault();
        }

        /// <summary>
        /// The lower-cased name is sent to the script as the chart type, so renaming a member
        /// changes that value.
        /// </summary>
        public enum ChartType
        {
            Pie,
            Bar,
            Doughnut,
            Line,
        }

        /// <summary>
        /// Input for one chart: Data holds one inner array per series, and Labels name the points
        /// or, for circle charts, the slices.
        /// </summary>
        public class ChartConfigModel
        {
            public string Title { get; set; }
            /// <summary>
            /// Rendered as raw markup under the title.
            /// </summary>
            public MarkupString Text { get; set; }
            public string Description { get; set; }
            public string Id { get; set; }
            public string Unit { get; set; }
            public string HorizontalAxisLabel { get; set; }
            public ChartType Type { get; set; }
            public object[][] Data { get; set; }
            /// <summary>
            /// Indexed per series for bar and line charts and per label for circle charts, with the
            /// last colour reused when the array is short.
            /// </summary>
            public string[] Colors { get; set; }
            public string[] ComplementColors { get; set; }
            public string[] Labels { get; set; }
            public string[] SeriesNames { get; set; }
            public bool Stacked { get; set; }
            public bool DataLabels { get; set; }
            /// <summary>
            /// True when DataLabels is set or when a highlight index of 0 or more comes with
            /// non-empty text; index 2 with empty text stays false unless DataLabels is true.
            /// </summary>
            public bool AnyDataLabels => DataLabels || (HiliteLabelIndex.HasValue && (HiliteLabelIndex.Value > -1 && !string.IsNullOrEmpty(HiliteLabelText)));
            public string HiliteLabelText { get; set; }
            public int? HiliteLabelIndex { get; set; } = null;
        }
        /// <summary>
        /// One legend row as rendered by the markup.
        /// </summary>
        public class LegendViewModel
        {
            public string Color { get; set; }
            public string Label { get; set; }
            /// <summary>
            /// CSS style strings from GetLineStyles, one span each; only the line legend reads
            /// them.
            /// </summary>
            public string[] LineStyle { get; set; }
            /// <summary>
            /// Number of points in the series, passed as a string to the bar and line highlight
            /// scripts.
            /// </summary>
            public int Length { get; set; }
        }
    }
}
