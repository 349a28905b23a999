// Charts of the chart blocks, drawn with Chart.js. The host page names the Chart.js script and its
// data labels plugin on this script's tag (data-chartjs, data-datalabels); they load once.
(function () {
    const scriptTag = document.currentScript;
    const loaded = {};

    function load(src) {
        if (!loaded[src]) {
            loaded[src] = new Promise(function (resolve, reject) {
                const script = document.createElement('script');
                script.src = src;
                script.onload = resolve;
                script.onerror = reject;
                document.head.appendChild(script);
            });
        }
        return loaded[src];
    }

    // The chart config built in Chart.razor.cs, made into a Chart.js config: the legend is drawn by
    // the page, the unit becomes the y axis title, and the data labels show values (when asked for)
    // and the highlighted label's text. A line chart sends only dataLabels, with its own display
    // ("auto" or "false") on each dataset.
    function anyDataLabels(config) {
        return config.anyDataLabels || config.dataLabels;
    }

    function toChartJs(config) {
        const data = config.data;
        const hiliteIndex = data.hiliteLabelIndex === undefined ? -1 : data.hiliteLabelIndex;
        const lastDataset = data.datasets.length - 1;
        for (const dataset of data.datasets) {
            if (dataset.datalabels && dataset.datalabels.display === 'false') {
                dataset.datalabels.display = false;
            }
            if (dataset.datalabels && dataset.datalabels.labels) {
                const labels = dataset.datalabels.labels;
                if (labels.value) {
                    labels.value.display = config.dataLabels ? 'auto' : false;
                }
                if (labels.hilite) {
                    labels.hilite.display = function (context) {
                        return context.dataIndex === hiliteIndex && context.datasetIndex === lastDataset;
                    };
                    labels.hilite.formatter = function () { return data.hiliteLabel; };
                }
            }
        }
        const scales = config.scales;
        if (scales && scales.y && config.annotation) {
            scales.y.title = Object.assign({}, scales.y.title, { display: config.annotation.display, text: config.annotation.content });
        }
        return {
            type: config.type,
            data: { labels: data.labels, datasets: data.datasets },
            plugins: anyDataLabels(config) && window.ChartDataLabels ? [window.ChartDataLabels] : [],
            options: {
                responsive: true,
                onHover: markLegend,
                layout: config.layout,
                interaction: config.interaction,
                scales: scales,
                plugins: { legend: { display: false }, datalabels: anyDataLabels(config) ? {} : { display: false } }
            }
        };
    }

    function instance(chartId) {
        return window.Chart ? window.Chart.getChart(chartId) : undefined;
    }

    // Hovering the chart marks the legend entry of the hovered series (a slice for pies) "active"
    // and the others "inactive"; the page's legend clears the marks when the pointer leaves.
    function markLegend(event, elements, instanceChart) {
        const legend = document.getElementById('chart-legend' + instanceChart.canvas.id);
        if (!legend || elements.length === 0) {
            return;
        }
        const circle = instanceChart.config.type === 'pie' || instanceChart.config.type === 'doughnut';
        const index = circle ? elements[0].index : elements[0].datasetIndex;
        Array.from(legend.children).forEach(function (item, i) {
            item.classList.toggle('active', i === index);
            item.classList.toggle('inactive', i !== index);
        });
    }

    window.chart = {
        // Loads Chart.js, and the data labels plugin when a chart on the page needs it.
        loadScript: function (anyDataLabels) {
            const chartJs = load(scriptTag.dataset.chartjs);
            return anyDataLabels ? chartJs.then(function () { return load(scriptTag.dataset.datalabels); }) : chartJs;
        },
        setup: async function (canvasId, config) {
            await chart.loadScript(anyDataLabels(config));
            const canvas = document.getElementById(canvasId);
            if (!canvas) {
                return;
            }
            const existing = instance(canvasId);
            if (existing) {
                existing.destroy();
            }
            new window.Chart(canvas, toChartJs(config));
        },
        clearLegendClasses: function (legendId) {
            const legend = document.getElementById(legendId);
            if (legend) {
                for (const item of legend.children) {
                    item.classList.remove('active', 'inactive');
                }
            }
        },
        // Brings out the line of one series (index) and fades the others; -1 shows all alike.
        highlightLine: function (event, index, length, chartId) {
            const instanceChart = instance(chartId);
            index = parseInt(index, 10);
            if (!instanceChart) {
                return;
            }
            instanceChart.data.datasets.forEach(function (dataset, i) {
                dataset.borderWidth = index < 0 || i === index ? 5 : 2;
                instanceChart.setDatasetVisibility(i, true);
            });
            const active = index < 0 ? [] : Array.from({ length: parseInt(length, 10) }, function (_, i) { return { datasetIndex: index, index: i }; });
            instanceChart.setActiveElements(active);
            instanceChart.update();
        },
        // Marks every bar of one series (index); -1 marks none.
        highlightBar: function (event, index, length, chartId) {
            const instanceChart = instance(chartId);
            index = parseInt(index, 10);
            if (!instanceChart) {
                return;
            }
            const active = index < 0 ? [] : Array.from({ length: parseInt(length, 10) }, function (_, i) { return { datasetIndex: index, index: i }; });
            instanceChart.setActiveElements(active);
            instanceChart.update();
        },
        // Marks one slice of a pie (index) with its tooltip; -1 marks none.
        highlightItem: function (event, index, chartId) {
            const instanceChart = instance(chartId);
            index = parseInt(index, 10);
            if (!instanceChart) {
                return;
            }
            const active = index < 0 ? [] : [{ datasetIndex: 0, index: index }];
            instanceChart.setActiveElements(active);
            instanceChart.tooltip.setActiveElements(active, { x: 0, y: 0 });
            instanceChart.update();
        }
    };
})();
