// Keeps the site header and a page's tab navigation in view while the page scrolls.
window.stickymenu = {
    // Marks the header "sticky" once the page is scrolled past it.
    init: function () {
        const header = document.getElementById('siteheader');
        if (!header || header.dataset.sticky) {
            return;
        }
        header.dataset.sticky = 'true';
        const update = function () {
            header.classList.toggle('sticky', window.scrollY > header.offsetHeight);
        };
        window.addEventListener('scroll', update);
        update();
    },
    // Marks the tab navigation "sticky" once the page is scrolled past its place.
    initTabNav: function () {
        const nav = document.getElementById('tabnav');
        if (!nav || nav.dataset.sticky) {
            return;
        }
        nav.dataset.sticky = 'true';
        const top = nav.getBoundingClientRect().top + window.scrollY;
        const update = function () {
            nav.classList.toggle('sticky', window.scrollY > top);
        };
        window.addEventListener('scroll', update);
        update();
    }
};
