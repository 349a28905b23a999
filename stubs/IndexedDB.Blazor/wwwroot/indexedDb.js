// Stand-in for the IndexedDB.Blazor package's script (not served): reads and writes whole object
// stores of the browser's IndexedDB; rows are kept as JSON text under their Id.
function open(name, version, storeNames) {
    return new Promise((resolve, reject) => {
        const request = indexedDB.open(name, version);
        request.onupgradeneeded = () => {
            const db = request.result;
            for (const store of Array.from(db.objectStoreNames)) {
                db.deleteObjectStore(store);
            }
            for (const store of storeNames) {
                db.createObjectStore(store, { keyPath: 'Id' });
            }
        };
        request.onsuccess = () => resolve(request.result);
        request.onerror = () => reject(request.error);
    });
}

export async function getAll(name, version, storeNames, storeName) {
    const db = await open(name, version, storeNames);
    try {
        const rows = await new Promise((resolve, reject) => {
            const request = db.transaction(storeName, 'readonly').objectStore(storeName).getAll();
            request.onsuccess = () => resolve(request.result);
            request.onerror = () => reject(request.error);
        });
        return JSON.stringify(rows);
    } finally {
        db.close();
    }
}

export async function putAll(name, version, storeNames, storeName, json) {
    const db = await open(name, version, storeNames);
    try {
        await new Promise((resolve, reject) => {
            const transaction = db.transaction(storeName, 'readwrite');
            const store = transaction.objectStore(storeName);
            store.clear();
            for (const row of JSON.parse(json)) {
                store.put(row);
            }
            transaction.oncomplete = () => resolve();
            transaction.onerror = () => reject(transaction.error);
        });
    } finally {
        db.close();
    }
}
