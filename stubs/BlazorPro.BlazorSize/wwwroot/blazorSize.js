// Stand-in for the BlazorPro.BlazorSize package's script (not served): media queries from
// window.matchMedia and a debounced resize listener, calling back into .NET.
const queries = new Map();
const resizeListeners = new Map();

export function matchMedia(query) {
    return window.matchMedia(query).matches;
}

export function addMediaQuery(id, dotnetRef, query) {
    removeMediaQuery(id);
    const list = window.matchMedia(query);
    const handler = e => dotnetRef.invokeMethodAsync('MediaChanged', e.matches);
    list.addEventListener('change', handler);
    queries.set(id, { list, handler });
    return list.matches;
}

export function removeMediaQuery(id) {
    const entry = queries.get(id);
    if (entry) {
        entry.list.removeEventListener('change', entry.handler);
        queries.delete(id);
    }
}

export function listenForResize(id, dotnetRef) {
    cancelListener(id);
    let timer;
    const handler = () => {
        clearTimeout(timer);
        timer = setTimeout(() => dotnetRef.invokeMethodAsync('RaiseOnResized',
            { width: window.innerWidth, height: window.innerHeight }), 100);
    };
    window.addEventListener('resize', handler);
    resizeListeners.set(id, handler);
}

export function cancelListener(id) {
    const handler = resizeListeners.get(id);
    if (handler) {
        window.removeEventListener('resize', handler);
        resizeListeners.delete(id);
    }
}
