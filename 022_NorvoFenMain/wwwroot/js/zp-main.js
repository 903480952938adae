// The main window's page functions that the components call by name (IJSRuntime.InvokeVoidAsync /
// InvokeAsync); loaded by index.light.html and index.dark.html after Blazor's script. The
// functions that a component brings along in its own markup stay there.
(function () {
    'use strict';

    // Focuses the input marked "focus-me-on-load" in the dialog opened last (or on the page) and
    // selects its text. Returns the id of the focused input, or an empty string.
    window.focusEditor = function () {
        const marked = document.querySelectorAll('.focus-me-on-load');
        const host = marked.length > 0 ? marked[marked.length - 1] : null;
        if (!host) {
            return '';
        }
        const input = host.matches('input, textarea, [contenteditable="true"]')
            ? host
            : host.querySelector('input, textarea, [contenteditable="true"]');
        if (!input) {
            return '';
        }
        input.focus();
        if (typeof input.select === 'function') {
            input.select();
        }
        return input.id || '';
    };

    // Scrolls the element (an ElementReference) into view, as little as needed.
    window.scrollToElement = function (element) {
        if (element && typeof element.scrollIntoView === 'function') {
            element.scrollIntoView({ block: 'nearest', inline: 'nearest', behavior: 'smooth' });
        }
    };

    // Turns the browser's spell checking off for all inputs that match the selector.
    window.disableSellCheck = function (selector) {
        document.querySelectorAll(selector).forEach(function (e) {
            e.setAttribute('spellcheck', 'false');
            e.spellcheck = false;
        });
    };

    // The image selection's drop zone: files dropped on the element are read and handed to .NET
    // (OnImageSelectionComputerFilesDropped) as { name, contentType, size, dataBase64, error };
    // the drag state goes to OnImageSelectionComputerDragStateChanged.
    const dropZones = {};

    window.registerImageSelectionComputerDropZone = function (elementId, dotNetRef, options) {
        window.unregisterImageSelectionComputerDropZone(elementId);
        const element = document.getElementById(elementId);
        if (!element) {
            return;
        }
        const allowed = ((options && options.allowedExtensions) || []).map(function (e) { return e.toLowerCase(); });
        const maxSize = (options && options.maxFileSize) || 0;
        const multiSelect = !!(options && options.multiSelect);
        let depth = 0;

        const setDragOver = function (value) {
            dotNetRef.invokeMethodAsync('OnImageSelectionComputerDragStateChanged', value);
        };
        const isAllowed = function (name) {
            const dot = name.lastIndexOf('.');
            return allowed.length === 0 || (dot >= 0 && allowed.indexOf(name.substring(dot).toLowerCase()) >= 0);
        };
        const read = function (file) {
            return new Promise(function (resolve) {
                const result = { name: file.name, contentType: file.type, size: file.size, dataBase64: null, error: null };
                if (!isAllowed(file.name)) {
                    result.error = 'Dateityp nicht erlaubt.';
                    resolve(result);
                    return;
                }
                if (maxSize > 0 && file.size > maxSize) {
                    result.error = 'Datei zu groß.';
                    resolve(result);
                    return;
                }
                const reader = new FileReader();
                reader.onload = function () {
                    const s = String(reader.result || '');
                    result.dataBase64 = s.substring(s.indexOf(',') + 1);
                    resolve(result);
                };
                reader.onerror = function () {
                    result.error = (reader.error && reader.error.message) || 'Datei nicht lesbar.';
                    resolve(result);
                };
                reader.readAsDataURL(file);
            });
        };

        const handlers = {
            dragenter: function (e) { e.preventDefault(); if (depth++ === 0) setDragOver(true); },
            dragover: function (e) { e.preventDefault(); if (e.dataTransfer) e.dataTransfer.dropEffect = 'copy'; },
            dragleave: function (e) { e.preventDefault(); if (--depth <= 0) { depth = 0; setDragOver(false); } },
            drop: function (e) {
                e.preventDefault();
                depth = 0;
                let files = Array.from((e.dataTransfer && e.dataTransfer.files) || []);
                if (!multiSelect) {
                    files = files.slice(0, 1);
                }
                Promise.all(files.map(read)).then(function (models) {
                    dotNetRef.invokeMethodAsync('OnImageSelectionComputerFilesDropped', models);
                });
            }
        };
        Object.keys(handlers).forEach(function (k) { element.addEventListener(k, handlers[k]); });
        dropZones[elementId] = { element: element, handlers: handlers };
    };

    window.unregisterImageSelectionComputerDropZone = function (elementId) {
        const zone = dropZones[elementId];
        if (!zone) {
            return;
        }
        Object.keys(zone.handlers).forEach(function (k) { zone.element.removeEventListener(k, zone.handlers[k]); });
        delete dropZones[elementId];
    };

    // Keeps a drop-down's opening from scrolling the article form: while a guard is on, focusing
    // does not scroll, the scroll container keeps its position, and the rich text editors in the
    // form cannot take the focus away from the drop-down's input.
    const scrollLocks = {};
    const froalaGuards = {};
    let preventScrollUntil = 0;
    const originalFocus = HTMLElement.prototype.focus;

    HTMLElement.prototype.focus = function (options) {
        if (Date.now() < preventScrollUntil) {
            return originalFocus.call(this, Object.assign({}, options || {}, { preventScroll: true }));
        }
        return originalFocus.call(this, options);
    };

    const findContainer = function (inputId, containerSelector) {
        const input = document.getElementById(inputId);
        return (input && input.closest(containerSelector)) || document.querySelector(containerSelector);
    };

    window.zpFocusGuard = {
        enableGlobalPreventScroll: function (ms) {
            preventScrollUntil = Date.now() + (ms || 0);
        },

        disableGlobalPreventScroll: function () {
            preventScrollUntil = 0;
        },

        lockScrollContainer: function (inputId, containerSelector, ms) {
            window.zpFocusGuard.unlockScrollContainer(inputId);
            const container = findContainer(inputId, containerSelector);
            const scroller = container && (function (e) {
                for (; e; e = e.parentElement) {
                    if (e.scrollHeight > e.clientHeight && getComputedStyle(e).overflowY !== 'visible') return e;
                }
                return document.scrollingElement;
            })(container);
            if (!scroller) {
                return;
            }
            const top = scroller.scrollTop;
            const onScroll = function () { scroller.scrollTop = top; };
            scroller.addEventListener('scroll', onScroll);
            const timer = setTimeout(function () { window.zpFocusGuard.unlockScrollContainer(inputId); }, ms || 0);
            scrollLocks[inputId] = { scroller: scroller, onScroll: onScroll, timer: timer };
        },

        unlockScrollContainer: function (inputId) {
            const lock = scrollLocks[inputId];
            if (!lock) {
                return;
            }
            clearTimeout(lock.timer);
            lock.scroller.removeEventListener('scroll', lock.onScroll);
            delete scrollLocks[inputId];
        },

        enableFroalaFocusGuard: function (inputId, containerSelector, ms) {
            window.zpFocusGuard.disableFroalaFocusGuard(inputId);
            const until = Date.now() + (ms || 0);
            const onFocusIn = function (e) {
                if (Date.now() > until) {
                    window.zpFocusGuard.disableFroalaFocusGuard(inputId);
                    return;
                }
                if (e.target && e.target.closest && e.target.closest('.zpblazoreditor, .fr-element, [contenteditable="true"]')) {
                    const input = document.getElementById(inputId);
                    if (input) {
                        originalFocus.call(input, { preventScroll: true });
                    }
                }
            };
            document.addEventListener('focusin', onFocusIn, true);
            froalaGuards[inputId] = onFocusIn;
        },

        disableFroalaFocusGuard: function (inputId) {
            const onFocusIn = froalaGuards[inputId];
            if (onFocusIn) {
                document.removeEventListener('focusin', onFocusIn, true);
                delete froalaGuards[inputId];
            }
        },

        focusInputById: function (inputId) {
            const element = document.getElementById(inputId);
            const input = element && (element.matches('input, textarea') ? element : element.querySelector('input, textarea'));
            if (input) {
                originalFocus.call(input, { preventScroll: true });
            }
        },

        // Resolves once the popup (element id) is gone or hidden, at the latest after two seconds.
        waitForPopupClosed: function (popupId) {
            return new Promise(function (resolve) {
                const started = Date.now();
                const check = function () {
                    const e = document.getElementById(popupId);
                    const open = e && e.isConnected && e.offsetParent !== null && getComputedStyle(e).visibility !== 'hidden';
                    if (!open || Date.now() - started > 2000) {
                        resolve();
                    } else {
                        requestAnimationFrame(check);
                    }
                };
                check();
            });
        }
    };

    // The state of the main page for UI tests (MainUiTestBridge): the last snapshot, and calls
    // into the bridge's .NET methods.
    window.zpUiTestBridge = {
        snapshot: { available: false },
        dotNetObject: null,

        setSnapshot: function (snapshot) {
            window.zpUiTestBridge.snapshot = snapshot || { available: false };
        },

        setDotNetObject: function (dotNetObject) {
            window.zpUiTestBridge.dotNetObject = dotNetObject;
        },

        getSnapshot: function () {
            return window.zpUiTestBridge.snapshot;
        },

        invoke: function (methodName) {
            const o = window.zpUiTestBridge.dotNetObject;
            if (!o) {
                return Promise.reject(new Error('UI-Test-Bridge ist nicht verbunden.'));
            }
            return o.invokeMethodAsync.apply(o, arguments);
        }
    };
})();
