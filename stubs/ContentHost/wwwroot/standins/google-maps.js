// Stand-in for the Google Maps JavaScript API (not available here). Only the google.maps members
// the client's maps script calls: a map drawn as a plain box in its element, with the markers
// placed by latitude and longitude (Mercator, as the real map), which a user can see, hover and
// click, the GeoJSON data layer's polygons and KML layers' areas drawn over it. It draws no tiles.
(function () {
    const TILE = 256;

    function mercatorY(lat) {
        return Math.log(Math.tan(Math.PI / 4 + lat * Math.PI / 360)) * 180 / Math.PI;
    }

    class LatLng {
        constructor(lat, lng) {
            if (typeof lat === 'object') {
                lng = lat.lng;
                lat = lat.lat;
            }
            this._lat = Number(lat);
            this._lng = Number(lng);
        }
        lat() { return this._lat; }
        lng() { return this._lng; }
        toJSON() { return { lat: this._lat, lng: this._lng }; }
    }

    function toLatLng(position) {
        if (position instanceof LatLng) {
            return position;
        }
        return new LatLng(typeof position.lat === 'function' ? position.lat() : position.lat,
            typeof position.lng === 'function' ? position.lng() : position.lng);
    }

    class LatLngBounds {
        constructor() { this._south = Infinity; this._north = -Infinity; this._west = Infinity; this._east = -Infinity; }
        extend(position) {
            const p = toLatLng(position);
            this._south = Math.min(this._south, p.lat());
            this._north = Math.max(this._north, p.lat());
            this._west = Math.min(this._west, p.lng());
            this._east = Math.max(this._east, p.lng());
            return this;
        }
        isEmpty() { return this._south > this._north; }
        getCenter() { return new LatLng((this._south + this._north) / 2, (this._west + this._east) / 2); }
    }

    class Size {
        constructor(width, height) { this.width = width; this.height = height; }
    }

    class Point {
        constructor(x, y) { this.x = x; this.y = y; }
    }

    // Objects with listeners, as google.maps.MVCObject.
    class Listeners {
        addListener(name, handler) {
            this._listeners = this._listeners || {};
            (this._listeners[name] = this._listeners[name] || []).push(handler);
            const list = this._listeners[name];
            return { remove: function () { list.splice(list.indexOf(handler), 1); } };
        }
        _trigger(name, ...args) {
            for (const handler of ((this._listeners || {})[name] || []).slice()) {
                handler.apply(this, args);
            }
        }
    }

    class Map extends Listeners {
        constructor(element, options) {
            super();
            options = options || {};
            this._element = element;
            this._center = toLatLng(options.center || { lat: 0, lng: 0 });
            this._zoom = options.zoom || 10;
            this._overlays = [];
            element.innerHTML = '';
            element.classList.add('standin-map');
            if (element.clientHeight < 50) {
                element.style.minHeight = '400px';
            }
            this._box = document.createElement('div');
            this._box.style.cssText = 'position:relative;width:100%;height:100%;min-height:inherit;overflow:hidden;background:#e8eef1;border:1px solid #b8c4ca;';
            element.appendChild(this._box);
            this.data = new Data(this);
            this._box.addEventListener('click', event => {
                if (event.target === this._box) {
                    this._trigger('click', { latLng: this._unproject(event.offsetX, event.offsetY) });
                }
            });
        }
        _size() {
            return { width: this._box.clientWidth || 600, height: this._box.clientHeight || 400 };
        }
        _scale() { return TILE * Math.pow(2, this._zoom) / 360; }
        // The pixel of a position in the box.
        _project(position) {
            const p = toLatLng(position);
            const size = this._size();
            const scale = this._scale();
            return {
                x: (p.lng() - this._center.lng()) * scale + size.width / 2,
                y: (mercatorY(this._center.lat()) - mercatorY(p.lat())) * scale + size.height / 2
            };
        }
        _unproject(x, y) {
            const size = this._size();
            const scale = this._scale();
            const my = mercatorY(this._center.lat()) - (y - size.height / 2) / scale;
            return new LatLng(Math.atan(Math.sinh(my * Math.PI / 180)) * 180 / Math.PI, this._center.lng() + (x - size.width / 2) / scale);
        }
        _add(overlay) {
            if (!this._overlays.includes(overlay)) {
                this._overlays.push(overlay);
            }
            overlay._draw();
        }
        _remove(overlay) {
            this._overlays = this._overlays.filter(o => o !== overlay);
        }
        _redraw() {
            for (const overlay of this._overlays) {
                overlay._draw();
            }
            this._trigger('bounds_changed');
            this._trigger('idle');
        }
        getDiv() { return this._element; }
        getCenter() { return this._center; }
        setCenter(position) { this._center = toLatLng(position); this._redraw(); }
        panTo(position) { this.setCenter(position); }
        getZoom() { return this._zoom; }
        setZoom(zoom) { this._zoom = zoom; this._trigger('zoom_changed'); this._redraw(); }
        setOptions(options) {
            if (options && options.center) { this._center = toLatLng(options.center); }
            if (options && options.zoom) { this._zoom = options.zoom; }
            this._redraw();
        }
        // The largest zoom that shows the whole bounds, less the padding.
        fitBounds(bounds, padding) {
            if (bounds.isEmpty()) {
                return;
            }
            const size = this._size();
            const pad = typeof padding === 'number' ? padding : 40;
            const lngSpan = Math.max(bounds._east - bounds._west, 1e-6);
            const latSpan = Math.max(mercatorY(bounds._north) - mercatorY(bounds._south), 1e-6);
            const fit = Math.min((size.width - 2 * pad) * 360 / (TILE * lngSpan), (size.height - 2 * pad) * 360 / (TILE * latSpan));
            this._zoom = Math.max(1, Math.min(17, Math.floor(Math.log2(Math.max(fit, 1)))));
            this._center = bounds.getCenter();
            this._trigger('zoom_changed');
            this._redraw();
        }
    }

    class Marker extends Listeners {
        constructor(options) {
            super();
            options = options || {};
            this._position = toLatLng(options.position);
            this._icon = options.icon;
            this._title = options.title || '';
            this._zIndex = options.zIndex || 0;
            this._opacity = options.opacity === undefined ? 1 : options.opacity;
            this._visible = options.visible !== false;
            this._element = document.createElement('img');
            this._element.className = 'standin-marker';
            this._element.style.cssText = 'position:absolute;cursor:pointer;transform:translate(-50%,-100%);';
            for (const name of ['click', 'mouseover', 'mouseout']) {
                this._element.addEventListener(name, event => {
                    event.stopPropagation();
                    this._trigger(name, { latLng: this._position });
                });
            }
            this.setMap(options.map || null);
        }
        _draw() {
            if (!this._map) {
                return;
            }
            const point = this._map._project(this._position);
            const icon = this._icon || {};
            const url = typeof icon === 'string' ? icon : icon.url;
            const size = (typeof icon === 'object' && icon.scaledSize) || new Size(27, 43);
            this._element.src = url || 'data:image/svg+xml,' + encodeURIComponent('<svg xmlns="http://www.w3.org/2000/svg" width="27" height="43"><path d="M13.5 0C6 0 0 6 0 13.5 0 24 13.5 43 13.5 43S27 24 27 13.5C27 6 21 0 13.5 0z" fill="#ea4335"/></svg>');
            this._element.width = size.width;
            this._element.height = size.height;
            this._element.title = this._title;
            this._element.alt = this._title;
            this._element.style.left = point.x + 'px';
            this._element.style.top = point.y + 'px';
            this._element.style.zIndex = String(this._zIndex);
            this._element.style.opacity = String(this._opacity);
            this._element.style.display = this._visible ? '' : 'none';
        }
        setMap(map) {
            if (this._map) {
                this._map._remove(this);
                this._element.remove();
            }
            this._map = map;
            if (map) {
                map._box.appendChild(this._element);
                map._add(this);
            }
        }
        getMap() { return this._map; }
        getPosition() { return this._position; }
        setPosition(position) { this._position = toLatLng(position); this._draw(); }
        getIcon() { return this._icon; }
        setIcon(icon) { this._icon = icon; this._draw(); }
        getTitle() { return this._title; }
        setTitle(title) { this._title = title; this._draw(); }
        setZIndex(zIndex) { this._zIndex = zIndex; this._draw(); }
        getZIndex() { return this._zIndex; }
        setOpacity(opacity) { this._opacity = opacity; this._draw(); }
        getVisible() { return this._visible; }
        setVisible(visible) { this._visible = visible; this._draw(); }
    }

    const SVG = 'http://www.w3.org/2000/svg';

    // An SVG layer over the whole map box, for areas.
    function svgLayer(map) {
        const svg = document.createElementNS(SVG, 'svg');
        svg.style.cssText = 'position:absolute;left:0;top:0;width:100%;height:100%;overflow:visible;pointer-events:none;';
        map._box.appendChild(svg);
        return svg;
    }

    function drawPolygon(svg, map, ring, style, onClick) {
        const polygon = document.createElementNS(SVG, 'polygon');
        polygon.setAttribute('points', ring.map(p => { const px = map._project(p); return px.x + ',' + px.y; }).join(' '));
        polygon.setAttribute('fill', style.fillColor || '#ea4335');
        polygon.setAttribute('fill-opacity', style.fillOpacity === undefined ? 0.3 : style.fillOpacity);
        polygon.setAttribute('stroke', style.strokeColor || '#ea4335');
        polygon.setAttribute('stroke-width', style.strokeWeight === undefined ? 1 : style.strokeWeight);
        polygon.style.pointerEvents = 'auto';
        polygon.style.cursor = onClick ? 'pointer' : 'default';
        if (onClick) {
            polygon.addEventListener('click', onClick);
        }
        svg.appendChild(polygon);
        return polygon;
    }

    class LinearRing {
        constructor(positions) { this._positions = positions.map(toLatLng); }
        getArray() { return this._positions; }
        getType() { return 'LinearRing'; }
    }

    class DataPolygon {
        constructor(rings) { this._rings = rings.map(ring => ring instanceof LinearRing ? ring : new LinearRing(ring)); }
        getArray() { return this._rings; }
        getType() { return 'Polygon'; }
    }

    class Feature {
        constructor(geometry, properties) { this._geometry = geometry; this._properties = properties || {}; }
        getGeometry() { return this._geometry; }
        getProperty(name) { return this._properties[name]; }
        setProperty(name, value) { this._properties[name] = value; }
        forEachProperty(callback) { Object.keys(this._properties).forEach(name => callback(this._properties[name], name)); }
    }

    // The map's data layer: GeoJSON polygons styled by a style or a function of the feature.
    class Data extends Listeners {
        constructor(map) {
            super();
            this._map = map;
            this._features = [];
            this._style = {};
            map._overlays.push(this);
        }
        addGeoJson(geoJson) {
            const added = [];
            for (const item of geoJson.features || []) {
                if (item.geometry && item.geometry.type === 'Polygon') {
                    const rings = item.geometry.coordinates.map(ring => ring.map(c => ({ lat: c[1], lng: c[0] })));
                    const feature = new Feature(new DataPolygon(rings), Object.assign({}, item.properties));
                    this._features.push(feature);
                    added.push(feature);
                }
            }
            this._draw();
            return added;
        }
        loadGeoJson(url, options, callback) {
            fetch(url).then(response => response.json()).then(geoJson => {
                const features = this.addGeoJson(geoJson);
                if (callback) {
                    callback(features);
                }
            });
        }
        forEach(callback) { this._features.forEach(callback); }
        setStyle(style) { this._style = style; this._draw(); }
        _draw() {
            if (!this._svg) {
                this._svg = svgLayer(this._map);
            }
            this._svg.innerHTML = '';
            for (const feature of this._features) {
                const style = typeof this._style === 'function' ? this._style(feature) || {} : this._style;
                if (style.visible === false) {
                    continue;
                }
                const polygon = drawPolygon(this._svg, this._map, feature.getGeometry().getArray()[0].getArray(), style, event => {
                    event.stopPropagation();
                    this._trigger('click', { feature: feature, latLng: this._map._unproject(event.offsetX, event.offsetY) });
                });
                polygon.setAttribute('data-name', feature.getProperty('name') || '');
            }
        }
    }

    // Areas and points of a KML file drawn on the map.
    class KmlLayer extends Listeners {
        constructor(options) {
            super();
            this._url = options.url;
            this._areas = [];
            fetch(options.url).then(response => response.text()).then(text => {
                const kml = new DOMParser().parseFromString(text, 'application/xml');
                for (const placemark of kml.getElementsByTagName('Placemark')) {
                    const coordinates = placemark.getElementsByTagName('coordinates')[0];
                    if (coordinates) {
                        this._areas.push({
                            name: (placemark.getElementsByTagName('name')[0] || {}).textContent || '',
                            ring: coordinates.textContent.trim().split(/\s+/).map(c => { const parts = c.split(','); return new LatLng(parts[1], parts[0]); })
                        });
                    }
                }
                this._draw();
                this._trigger('status_changed');
            });
            this.setMap(options.map || null);
        }
        setMap(map) {
            if (this._map) {
                this._map._remove(this);
                if (this._svg) {
                    this._svg.remove();
                    this._svg = null;
                }
            }
            this._map = map;
            if (map) {
                map._add(this);
            }
        }
        getMap() { return this._map; }
        getUrl() { return this._url; }
        _draw() {
            if (!this._map) {
                return;
            }
            if (!this._svg) {
                this._svg = svgLayer(this._map);
                this._svg.classList.add('standin-kml');
            }
            this._svg.innerHTML = '';
            for (const area of this._areas) {
                drawPolygon(this._svg, this._map, area.ring, { fillColor: '#ea4335', fillOpacity: 0.3, strokeColor: '#ea4335', strokeWeight: 2 })
                    .setAttribute('data-name', area.name);
            }
        }
    }

    window.google = window.google || {};
    window.google.maps = {
        Map: Map,
        Marker: Marker,
        KmlLayer: KmlLayer,
        Data: { Feature: Feature, Polygon: DataPolygon, LinearRing: LinearRing },
        LatLng: LatLng,
        LatLngBounds: LatLngBounds,
        Size: Size,
        Point: Point,
        event: {
            addListener: function (target, name, handler) { return target.addListener(name, handler); },
            trigger: function (target, name, ...args) { target._trigger(name, ...args); },
            clearInstanceListeners: function (target) { target._listeners = {}; }
        }
    };
})();
