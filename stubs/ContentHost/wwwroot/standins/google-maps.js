// Stand-in for the Google Maps JavaScript API (not available here). Only the google.maps members
// the client's maps script calls: a map drawn as a plain box in its element, with the markers
// placed by latitude and longitude (Mercator, as the real map), which a user can see, hover and
// click. It draws no tiles.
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

    window.google = window.google || {};
    window.google.maps = {
        Map: Map,
        Marker: Marker,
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
