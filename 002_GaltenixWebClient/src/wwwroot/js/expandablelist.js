// Expandable lists and the header menu's dropdowns.
window.expandableList = {
    // Opens the collapsible element with the id on desktop widths, once it is on the page (the
    // component may render it after asking).
    expandByDefaultInDesktop: function (id) {
        if (!window.matchMedia('(min-width: 992px)').matches) {
            return;
        }
        const open = function () {
            const element = document.getElementById(id);
            if (element) {
                element.classList.add('show');
            }
            return !!element;
        };
        if (!open()) {
            const observer = new MutationObserver(function () {
                if (open()) {
                    observer.disconnect();
                }
            });
            observer.observe(document.body, { childList: true, subtree: true });
        }
    },
    // Closes the header menu's open dropdowns.
    hideMenu: function () {
        for (const menu of document.querySelectorAll('.header-nav .dropdown-menu.show')) {
            menu.classList.remove('show');
        }
        for (const button of document.querySelectorAll('.header-nav [aria-expanded="true"]')) {
            button.setAttribute('aria-expanded', 'false');
        }
    }
};
