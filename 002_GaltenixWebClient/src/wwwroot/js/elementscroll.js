// Scrolling helpers the components call: to an element, to the top, and sideways in scrollable rows.
window.elementscroll = {
    // Scrolls the window so the element with the id sits offset pixels below the top.
    overIdScroll: function (id, offset) {
        const element = document.getElementById(id);
        if (element) {
            window.scrollTo({ top: element.getBoundingClientRect().top + window.scrollY - offset, behavior: 'smooth' });
        }
    },
    // Scrolls the window to the element with the id, or to the top when there is none.
    windowScroll: function (id) {
        const element = document.getElementById(id);
        if (element) {
            element.scrollIntoView();
        } else {
            window.scrollTo(0, 0);
        }
    },
    scrollToTop: function () {
        window.scrollTo(0, 0);
    },
    focusElement: function (id) {
        const element = document.getElementById(id);
        if (element) {
            element.focus();
        }
    },
    // Scrolls the container sideways by px, forward (right) or back.
    scrollHorizontally: function (id, forward, px) {
        const element = document.getElementById(id);
        if (element) {
            element.scrollBy({ left: forward ? px : -px, behavior: 'smooth' });
        }
    },
    // Scrolls the container so its first child with the class is in view, smoothly or at once.
    scrollToElement: function (containerId, className, smooth) {
        const container = document.getElementById(containerId);
        const target = container && container.getElementsByClassName(className)[0];
        if (target) {
            container.scrollTo({ left: target.offsetLeft - container.offsetLeft, behavior: smooth ? 'smooth' : 'auto' });
        }
    },
    // Marks the nav "hide-left-nav" at the container's start and "hide-right-nav" at its end, on
    // every scroll of the container and once now.
    scrollingEvent: function (containerId, navId) {
        const container = document.getElementById(containerId);
        const nav = document.getElementById(navId);
        if (!container || !nav) {
            return;
        }
        const update = function () {
            nav.classList.toggle('hide-left-nav', container.scrollLeft <= 0);
            nav.classList.toggle('hide-right-nav', container.scrollLeft + container.clientWidth >= container.scrollWidth - 1);
        };
        container.addEventListener('scroll', update);
        update();
    },
    // Scrolls the container sideways so its element with the class is in view.
    scrollHorizontalToElement: function (containerId, activeClass) {
        elementscroll.scrollToElement(containerId, activeClass, false);
    }
};

// Scrolls the list inside the container (its nearest scrollable part) so the list's active row is
// in view; the page itself stays where it is.
window.scrollParentToElement = function (container) {
    const row = container && container.querySelector('.active');
    let list = row && row.parentElement;
    while (list && list !== container && list.scrollHeight <= list.clientHeight) {
        list = list.parentElement;
    }
    if (list && list.scrollHeight > list.clientHeight) {
        list.scrollTop += row.getBoundingClientRect().top - list.getBoundingClientRect().top;
    }
};
