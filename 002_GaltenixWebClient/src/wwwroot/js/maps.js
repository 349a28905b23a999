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
