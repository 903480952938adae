// Links of the form <a href="app:Command"> in an annotation text run a command of the program
// (OnAppLinkClicked) instead of navigating.
const handlers = new WeakMap();

export function attachAppLinkHandler(root, dotNetRef) {
    if (!root || handlers.has(root)) {
        return;
    }
    const onClick = function (e) {
        const link = e.target && e.target.closest ? e.target.closest('a[href]') : null;
        if (!link || !root.contains(link)) {
            return;
        }
        const href = link.getAttribute('href') || '';
        if (href.toLowerCase().indexOf('app:') !== 0) {
            return;
        }
        e.preventDefault();
        const command = href.substring('app:'.length).replace(/^\/+|\/+$/g, '');
        dotNetRef.invokeMethodAsync('OnAppLinkClicked', command);
    };
    root.addEventListener('click', onClick);
    handlers.set(root, onClick);
}

export function detachAppLinkHandler(root) {
    const onClick = root ? handlers.get(root) : null;
    if (onClick) {
        root.removeEventListener('click', onClick);
        handlers.delete(root);
    }
}
