// The rent slider of the apartment filter: a range from the element's data-min to data-max that
// writes the chosen maximum to #rent-max-input and fires its change event.
window.slider = {
    initSlider: function (id) {
        const element = document.getElementById(id);
        if (!element) {
            return;
        }
        let range = element.querySelector('input[type=range]');
        if (!range) {
            range = document.createElement('input');
            range.type = 'range';
            range.className = 'form-range';
            range.step = '100';
            range.addEventListener('change', function () {
                const output = document.getElementById('rent-max-input');
                if (output) {
                    output.value = range.value;
                    output.dispatchEvent(new Event('change', { bubbles: true }));
                }
            });
            element.appendChild(range);
            range.value = element.dataset.max;
        }
        const atMax = range.value === range.max;
        range.min = element.dataset.min;
        range.max = element.dataset.max;
        if (atMax) {
            range.value = range.max;
        }
    },
    resetSlider: function (id) {
        const element = document.getElementById(id);
        const range = element && element.querySelector('input[type=range]');
        if (range) {
            range.value = range.max;
        }
        const output = document.getElementById('rent-max-input');
        if (output) {
            output.value = '';
        }
    }
};
