// Maps of the site, drawn with the Google Maps JavaScript API. The host page names the API's
// script on this script's tag (data-maps-src); maps.loadScript loads it once.
(function () {
    const scriptTag = document.currentScript;
    let loading = null;

    // Pin colours per recycling place type; any other type gets the last.
    const typeColors = {
        station: '#46823c', central: '#1e78be', rullande: '#d08320', matfett: '#cb4522',
        medicin: '#8e44ad', mediciner: '#8e44ad', gran: '#2e7d32', textil: '#c2185b', other: '#595959'
    };

    function pin(color, size, stroke) {
        const svg = '<svg xmlns="http://www.w3.org/2000/svg" width="27" height="43" viewBox="0 0 27 43">' +
            '<path d="M13.5 1C6.6 1 1 6.6 1 13.5 1 23.6 13.5 42 13.5 42S26 23.6 26 13.5C26 6.6 20.4 1 13.5 1z" fill="' + color +
            '" stroke="' + (stroke || '#ffffff') + '" stroke-width="2"/><circle cx="13.5" cy="13.5" r="5" fill="#ffffff"/></svg>';
        return { url: 'data:image/svg+xml,' + encodeURIComponent(svg), scaledSize: new google.maps.Size(size * 27 / 43, size) };
    }

    // The map of one element, its markers by id and the .NET callbacks.
    const instances = {};
    let current = null;

    function colorOf(location) {
        return typeColors[(location.recyclePlaceType || '').toLowerCase()] || typeColors.other;
    }

    function iconOf(instance, id, state) {
        const color = instance.colors[id];
        if (state === 'active') {
            return pin(color, 52, '#222222');
        }
        if (state === 'hover') {
            return pin(color, 48);
        }
        return pin(color, 40);
    }

    // The map whose pins hold the id, the last drawn or used one first.
    function instanceWith(id) {
        if (current && current.markers[String(id)]) {
            return current;
        }
        return Object.values(instances).find(function (instance) { return !!instance.markers[String(id)]; }) || current;
    }

    function setState(instance, id, state) {
        const marker = instance.markers[String(id)];
        if (marker) {
            marker.setIcon(iconOf(instance, String(id), state));
            marker.setZIndex(state ? 10 : 1);
        }
    }

    function positionOf(location) {
        const lat = parseFloat(location.latitud !== undefined ? location.latitud : location.latitude);
        const lng = parseFloat(location.longitud !== undefined ? location.longitud : location.longitude);
        return isNaN(lat) || isNaN(lng) ? null : { lat: lat, lng: lng };
    }

    // Housing pins (apartments, premises, neighbourhoods) on a new map fitted to them; a click on
    // a pin hands its item to onClick.
    function housingPins(element, items, idOf, titleOf, onClick) {
        const instance = { markers: {}, colors: {}, types: {} };
        instance.map = new google.maps.Map(element, { center: { lat: 59.2, lng: 17.6 }, zoom: 12 });
        const bounds = new google.maps.LatLngBounds();
        for (const item of items) {
            const position = positionOf(item);
            if (!position) {
                continue;
            }
            const id = String(idOf(item));
            instance.colors[id] = maps.icons.housing;
            const marker = new google.maps.Marker({ position: position, map: instance.map, icon: iconOf(instance, id), title: titleOf(item), zIndex: 1 });
            marker.addListener('click', function () { onClick(item); });
            instance.markers[id] = marker;
            bounds.extend(position);
        }
        instance.map.fitBounds(bounds);
        return instance;
    }

    let housing = null;
    let neighborhoodHelper = null;

    const zoneColors = ['#ffc960', '#1e78be', '#46823c'];

    function zoneStyle(instance) {
        return function (feature) {
            const status = feature.getProperty('status');
            return {
                visible: !instance.statuses || instance.statuses.indexOf(status) >= 0,
                fillColor: zoneColors[status] || '#595959',
                fillOpacity: instance.selected === feature ? 0.7 : 0.4,
                strokeColor: instance.selected === feature ? '#222222' : zoneColors[status] || '#595959',
                strokeWeight: instance.selected === feature ? 3 : 1
            };
        };
    }

    // Whether the point lies in the ring of positions (even-odd rule).
    function inside(point, ring) {
        let result = false;
        for (let i = 0, j = ring.length - 1; i < ring.length; j = i++) {
            const a = ring[i];
            const b = ring[j];
            if ((a.lat() > point.lat()) !== (b.lat() > point.lat()) &&
                point.lng() < (b.lng() - a.lng()) * (point.lat() - a.lat()) / (b.lat() - a.lat()) + a.lng()) {
                result = !result;
            }
        }
        return result;
    }

    function selectZone(instance, feature) {
        instance.selected = feature;
        instance.map.data.setStyle(zoneStyle(instance));
        const properties = {};
        feature.forEachProperty(function (value, name) { properties[name] = value; });
        instance.ref.invokeMethodAsync(instance.selectCallback, properties);
    }

    async function initZones(dotNetRef, elementId, url, zoom, lat, lng, selectCallback) {
        await maps.loadScript();
        const element = document.getElementById(elementId);
        if (!element) {
            return null;
        }
        const instance = { markers: {}, colors: {}, types: {}, ref: dotNetRef, selectCallback: selectCallback };
        instance.map = new google.maps.Map(element, { center: { lat: lat, lng: lng }, zoom: zoom });
        instance.map.data.setStyle(zoneStyle(instance));
        instance.map.data.addListener('click', function (event) { selectZone(instance, event.feature); });
        await new Promise(function (resolve) { instance.map.data.loadGeoJson(url, null, resolve); });
        instances[elementId] = instance;
        return instance;
    }

    // The search of the zones by name from the meter change search field (#pac-input): Enter
    // selects the first zone whose name holds the text; report hears how the search went.
    function zoneSearch(elementId, report) {
        const input = document.getElementById('pac-input');
        if (!input || input.dataset.ready) {
            return;
        }
        input.dataset.ready = 'true';
        input.addEventListener('keydown', function (event) {
            if (event.key !== 'Enter') {
                return;
            }
            const current = instances[elementId];
            const query = input.value.trim().toLowerCase();
            if (!query) {
                report({ placeName: '', clear: true, unknown: false }, input);
                return;
            }
            let found = null;
            current.map.data.forEach(function (feature) {
                const name = (feature.getProperty('displayName') || feature.getProperty('name') || '').toLowerCase();
                if (!found && name.indexOf(query) >= 0) {
                    found = feature;
                }
            });
            if (found) {
                report({ placeName: input.value, clear: true, unknown: false }, input);
                selectZone(current, found);
            } else {
                report({ placeName: input.value, clear: false, unknown: true }, input);
            }
        });
    }

    // The meter change map: zones of one meter type, and a search of the zones by name from the
    // page's search field.
    window.metermaps = {
        initGeoMap: async function (dotNetRef, elementId, config, selectCallback) {
            const instance = await initZones(dotNetRef, elementId, config.server, config.zoom, config.lat, config.lon, selectCallback);
            if (instance) {
                zoneSearch(elementId, function (status) { dotNetRef.invokeMethodAsync('SearchCallback', status); });
            }
        }
    };

    window.maps = {
        // Loads the maps API once; every later call waits for the same load.
        loadScript: function () {
            if (window.google && window.google.maps) {
                return Promise.resolve();
            }
            if (!loading) {
                loading = new Promise(function (resolve, reject) {
                    const script = document.createElement('script');
                    script.src = scriptTag.dataset.mapsSrc;
                    script.async = true;
                    script.onload = resolve;
                    script.onerror = reject;
                    document.head.appendChild(script);
                });
            }
            return loading;
        },

        // Recycling places (or stations) as pins coloured by place type. A click selects a place
        // and calls selectCallback with its id; hovering calls hoverCallback with the id and
        // whether the pointer is over it.
        initMapRecycle: async function (dotNetRef, locations, elementId, selectCallback, hoverCallback) {
            await maps.loadScript();
            const element = document.getElementById(elementId);
            if (!element || !locations) {
                return;
            }
            const instance = { markers: {}, colors: {}, types: {}, ref: dotNetRef, selectCallback: selectCallback, hoverCallback: hoverCallback };
            instance.map = new google.maps.Map(element, { center: { lat: 59.2, lng: 17.6 }, zoom: 11 });
            const bounds = new google.maps.LatLngBounds();
            for (const location of locations) {
                const position = positionOf(location);
                if (!position) {
                    continue;
                }
                const id = String(location.id);
                instance.colors[id] = colorOf(location);
                instance.types[id] = (location.recyclePlaceType || '').toLowerCase();
                const marker = new google.maps.Marker({
                    position: position, map: instance.map, icon: iconOf(instance, id),
                    title: location.name || location.placeName || location.address || id, zIndex: 1
                });
                marker.addListener('click', function () {
                    current = instance;
                    maps.activeItem(location.id);
                });
                if (hoverCallback) {
                    marker.addListener('mouseover', function () {
                        current = instance;
                        setState(instance, id, 'hover');
                        dotNetRef.invokeMethodAsync(hoverCallback, location.id, true);
                    });
                    marker.addListener('mouseout', function () {
                        setState(instance, id, instance.active === id ? 'active' : null);
                        dotNetRef.invokeMethodAsync(hoverCallback, location.id, false);
                    });
                }
                instance.markers[id] = marker;
                bounds.extend(position);
            }
            instance.map.fitBounds(bounds);
            instances[elementId] = instance;
            current = instance;
        },

        resetActiveIcons: function () {
            if (!current) {
                return;
            }
            for (const id of Object.keys(current.markers)) {
                setState(current, id, null);
            }
            current.active = null;
        },

        // Marks the pin of the id active, and centres the map on it when asked to.
        selectMarkerById: function (id, active, center) {
            const instance = instanceWith(id);
            if (!instance || !instance.markers[String(id)]) {
                return;
            }
            current = instance;
            setState(instance, String(id), active ? 'active' : null);
            if (active) {
                instance.active = String(id);
            }
            if (center) {
                instance.map.panTo(instance.markers[String(id)].getPosition());
            }
        },

        zoomToMarker: function (id, zoom) {
            const instance = instanceWith(id);
            if (instance && instance.markers[String(id)]) {
                instance.map.setZoom(zoom);
                instance.map.panTo(instance.markers[String(id)].getPosition());
            }
        },

        // Brings out the pins of one place type and fades the others; no type shows all alike.
        hoverType: function (type) {
            if (!current) {
                return;
            }
            for (const id of Object.keys(current.markers)) {
                current.markers[id].setOpacity(!type || current.types[id] === type ? 1 : 0.3);
            }
        },

        hoverItem: function (id) {
            const instance = instanceWith(id);
            if (instance) {
                current = instance;
                setState(instance, String(id), 'hover');
            }
        },

        resetHoverIcons: function () {
            if (!current) {
                return;
            }
            for (const id of Object.keys(current.markers)) {
                setState(current, id, current.active === id ? 'active' : null);
            }
        },

        // Pin colours of kinds of pins set from the page's markup (maps.setIcon).
        icons: { housing: '#1e78be' },

        // Vacant apartments or premises as pins, each linking to its page.
        initMapAppartments: async function (places, elementId) {
            await maps.loadScript();
            const element = document.getElementById(elementId);
            if (!element || !places) {
                return;
            }
            const instance = housingPins(element, places, place => place.objectId, place => place.address || String(place.objectId), function (place) {
                if (place.url) {
                    window.open(place.url, '_blank');
                }
            });
            instances[elementId] = instance;
            housing = instance;
        },

        // Brings out the pin of an apartment or premises while its list item is hovered.
        highlightMarker: function (objectId, on) {
            if (housing) {
                setState(housing, String(objectId), on ? 'active' : null);
            }
        },

        // The neighbourhood map's link back to the page, told which pin was clicked.
        neighborhoodMapGuiHelperInstanceUpdate: function (helper) {
            neighborhoodHelper = helper;
            return true;
        },

        // The neighbourhoods as pins on the neighbourhood map; a click marks the area in the list.
        initMapMultiple: async function (items) {
            await maps.loadScript();
            const element = document.getElementById('neighborhoodMap');
            if (!element || !items) {
                return;
            }
            const instance = housingPins(element, items, item => item.id, item => item.title, function (item) {
                for (const other of Object.keys(instance.markers)) {
                    setState(instance, other, other === String(item.id) ? 'active' : null);
                }
                if (neighborhoodHelper) {
                    neighborhoodHelper.invokeMethodAsync('UIUpdate', item.id);
                }
            });
            instances.neighborhoodMap = instance;
        },

        // Sets the pin of the id on the neighbourhood map to the colour, larger when highlighted.
        setIcon: function (id, color, highlighted) {
            const instance = instances.neighborhoodMap;
            const marker = instance && instance.markers[String(id)];
            if (marker) {
                marker.setIcon(pin(color, highlighted ? 52 : 40, highlighted ? '#222222' : null));
            }
        },

        // A map of one place with its pin, in the page's google-map element.
        initSingleItemMap: async function (json) {
            await maps.loadScript();
            const item = JSON.parse(json);
            const element = document.getElementById('google-map');
            if (!element) {
                return;
            }
            const position = { lat: item.Latitude, lng: item.Longitude };
            const map = new google.maps.Map(element, { center: position, zoom: 14 });
            new google.maps.Marker({ position: position, map: map, title: item.Name || '' });
        },

        // A map of the element centred on the point, at the zoom its number gives.
        initStaticMap: async function (elementId, serie) {
            await maps.loadScript();
            const element = document.getElementById(elementId);
            if (!element) {
                return;
            }
            instances[elementId] = { markers: {}, colors: {}, types: {}, kml: [],
                map: new google.maps.Map(element, { center: { lat: serie.latitude, lng: serie.longitude }, zoom: serie.number }) };
        },

        // Draws the KML files (outage areas) on the map of the element.
        setKmlLayers: function (elementId, urls) {
            const instance = instances[elementId];
            if (!instance) {
                return;
            }
            for (const url of urls || []) {
                instance.kml.push(new google.maps.KmlLayer({ url: url, map: instance.map, preserveViewport: true }));
            }
        },

        clearKmlLayers: function (elementId) {
            const instance = instances[elementId];
            if (!instance) {
                return;
            }
            for (const layer of instance.kml) {
                layer.setMap(null);
            }
            instance.kml = [];
        },

        // Zones from GeoJSON, coloured by status (0 planned, 1 ongoing, 2 complete); a click on a
        // zone calls selectCallback with its properties.
        // The meter change block's map, with the same search of the zones; the search field itself
        // tells of a name that no zone has.
        initGeoMap: async function (dotNetRef, elementId, config, selectCallback) {
            const instance = await initZones(dotNetRef, elementId, config.url, config.zoom, config.lat, config.lng, selectCallback);
            if (instance) {
                zoneSearch(elementId, function (status, input) {
                    input.setCustomValidity(status.unknown ? 'Inget område heter ' + status.placeName : '');
                    input.reportValidity();
                });
            }
            return instance;
        },

        // Shows only the zones whose status is in the list.
        filterGeoMap: function (elementId, statuses) {
            const instance = instances[elementId];
            if (instance && instance.map) {
                instance.statuses = statuses;
                instance.map.data.setStyle(zoneStyle(instance));
            }
        },

        // Selects the zone under the map's centre, as a click there does.
        selectGeoMapFeature: function (elementId) {
            const instance = instances[elementId];
            if (!instance) {
                return;
            }
            const center = instance.map.getCenter();
            instance.map.data.forEach(function (feature) {
                const geometry = feature.getGeometry();
                if (geometry.getType() === 'Polygon' && inside(center, geometry.getArray()[0].getArray())) {
                    selectZone(instance, feature);
                }
            });
        },

        // Selects the place of the id, as a click on its pin does.
        activeItem: function (id) {
            current = instanceWith(id);
            if (!current) {
                return;
            }
            maps.resetActiveIcons();
            maps.selectMarkerById(id, true, false);
            current.ref.invokeMethodAsync(current.selectCallback, id);
        }
    };
})();
