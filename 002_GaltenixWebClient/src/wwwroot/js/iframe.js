// Frames of the site's own pages grow to the height of the page inside them.
window.iframe = {
    resizeIframe: function (id) {
        const frame = document.getElementById(id);
        if (!frame) {
            return;
        }
        const fit = function () {
            const page = frame.contentDocument && frame.contentDocument.documentElement;
            if (page) {
                frame.style.height = page.scrollHeight + 'px';
            }
        };
        frame.onload = fit;
        fit();
    }
};
