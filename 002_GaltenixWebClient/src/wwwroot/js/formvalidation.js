// Checks of the dynamic forms: the browser checks the fields on submit, and each field it finds
// invalid gets its own message (data-valueMissing for an empty required field) beside it.
(function () {
    function groupOf(field) {
        return field.closest('.form-group') || field.parentElement;
    }

    function showMessage(field) {
        const group = groupOf(field);
        let message = group.querySelector(':scope > .validation-message');
        if (!message) {
            message = document.createElement('div');
            message.className = 'validation-message';
            group.appendChild(message);
        }
        message.textContent = field.validity.valueMissing && field.dataset.valuemissing ? field.dataset.valuemissing : field.validationMessage;
        field.classList.add('invalid');
    }

    function clearMessage(field) {
        if (!field.willValidate || !field.validity.valid) {
            return;
        }
        field.classList.remove('invalid');
        const message = groupOf(field).querySelector(':scope > .validation-message');
        if (message) {
            message.remove();
        }
    }

    window.formValidation = {
        // True on phones and tablets, where BankID is started on the same device.
        isDevice: function () {
            return /Android|iPhone|iPad|iPod|Mobile/i.test(navigator.userAgent);
        },
        // Sets the checks up once on each dynamic form on the page.
        initValidForm: function () {
            for (const form of document.querySelectorAll('form.dynamic-form:not([data-validation])')) {
                form.setAttribute('data-validation', '');
                form.addEventListener('invalid', function (e) {
                    e.preventDefault();
                    showMessage(e.target);
                }, true);
                form.addEventListener('input', e => clearMessage(e.target), true);
                form.addEventListener('change', e => clearMessage(e.target), true);
            }
        },
        // Opens the BankID app on this device for the order of the token.
        startBankIDApp: function (token) {
            window.location.href = 'bankid:///?autostarttoken=' + encodeURIComponent(token) + '&redirect=null';
        },
        clearInput: function (fieldName) {
            const input = document.getElementById(fieldName);
            if (input) {
                input.value = '';
            }
        }
    };
})();
