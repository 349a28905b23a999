// The container lists of a recycling centre's area map: a container's symbol list opens from the
// parts of the map marked with its value, and closes again from its close icon.
window.recycleareamap = {
    initContainers: function (containers) {
        for (const container of containers || []) {
            const value = container.containerValue;
            const list = document.getElementById('val-' + value);
            if (!list || list.dataset.ready) {
                continue;
            }
            list.dataset.ready = 'true';
            list.hidden = true;
            for (const area of document.querySelectorAll('[data-container="' + value + '"]')) {
                area.addEventListener('click', function () { list.hidden = false; });
            }
            const close = document.getElementById('close-' + value);
            if (close) {
                close.addEventListener('click', function () { list.hidden = true; });
            }
        }
        const toggle = document.getElementById('ContainerListsToggle');
        if (toggle && !toggle.dataset.ready) {
            toggle.dataset.ready = 'true';
            toggle.addEventListener('click', function () {
                for (const lists of document.querySelectorAll('.containers')) {
                    lists.classList.toggle('show');
                }
            });
        }
    }
};
