// Expandable lists and the header menu's dropdowns.
window.expandableList = {
    // Opens the collapsible element with the id on desktop widths.
    expandByDefaultInDesktop: function (id) {
        const element = document.getElementById(id);
        if (element && window.matchMedia('(min-width: 992px)').matches) {
            element.classList.add('show');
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
