// Web analytics (an outside service, not loaded here): calls are queued for its tracker in
// window._paq, as its tracker script reads them when a site loads it.
window._paq = window._paq || [];
window.matomo = {
    initMatomo: function (consent, siteId) {
        window._paq.push(['setSiteId', siteId]);
        window._paq.push([consent ? 'rememberConsentGiven' : 'forgetConsentGiven']);
        window._paq.push(['trackPageView']);
    },
    disableRecording: function () {
        window._paq.push(['HeatmapSessionRecording::disable']);
    },
    enableRecording: function () {
        window._paq.push(['HeatmapSessionRecording::enable']);
    }
};
