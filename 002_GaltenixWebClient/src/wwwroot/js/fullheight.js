// Gives ".content-fullheight" elements the height of the window below the header, as maps need.
window.fullheight = {
    initHeight: function () {
        const header = document.getElementById('siteheader');
        const top = header ? header.getBoundingClientRect().bottom : 0;
        const height = Math.max(window.innerHeight - Math.max(top, 0), 300);
        for (const element of document.getElementsByClassName('content-fullheight')) {
            element.style.minHeight = height + 'px';
        }
        document.body.classList.add('viewmap');
    },
    // Undoes the map view when the visitor leaves the page.
    removeViewmap: function () {
        document.body.classList.remove('viewmap');
    }
};
