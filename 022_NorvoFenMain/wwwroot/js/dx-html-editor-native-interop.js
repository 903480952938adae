// The article's HTML editor (DxHtmlEditor): inserting HTML at the caret, reading the HTML and
// changing images in it. The editor's content element is the textarea (or an element marked
// contenteditable) inside the editor's element; every change is announced with an "input" event,
// so that the editor hands the new markup on to Blazor.
const editors = {};

function contentOf(editorId) {
    const root = document.getElementById(editorId);
    return root ? root.querySelector('textarea, [contenteditable="true"]') : null;
}

function getHtml(content) {
    return content.tagName === 'TEXTAREA' ? content.value : content.innerHTML;
}

function setHtml(content, html) {
    if (content.tagName === 'TEXTAREA') {
        content.value = html;
    } else {
        content.innerHTML = html;
    }
    content.dispatchEvent(new Event('input', { bubbles: true }));
    content.dispatchEvent(new Event('change', { bubbles: true }));
}

export function registerEditor(editorId) {
    const content = contentOf(editorId);
    if (!content) {
        return;
    }
    const state = { start: null, end: null };
    const remember = function () {
        if (content.tagName === 'TEXTAREA') {
            state.start = content.selectionStart;
            state.end = content.selectionEnd;
        }
    };
    ['keyup', 'mouseup', 'blur', 'select'].forEach(function (k) { content.addEventListener(k, remember); });
    editors[editorId] = { content: content, state: state, remember: remember };
}

export function unregisterEditor(editorId) {
    const editor = editors[editorId];
    if (!editor) {
        return;
    }
    ['keyup', 'mouseup', 'blur', 'select'].forEach(function (k) { editor.content.removeEventListener(k, editor.remember); });
    delete editors[editorId];
}

// Inserts at the last caret position (or at the end) and returns whether it was inserted.
export function insertHtmlAtSelection(editorId, html) {
    const content = contentOf(editorId);
    if (!content) {
        return false;
    }
    const current = getHtml(content);
    const state = (editors[editorId] || {}).state || {};
    const start = state.start != null ? state.start : current.length;
    const end = state.end != null ? state.end : start;
    setHtml(content, current.substring(0, start) + html + current.substring(end));
    state.start = state.end = start + html.length;
    return true;
}

export function getEditorHtml(editorId) {
    const content = contentOf(editorId);
    return content ? getHtml(content) : null;
}

function updateImages(editorId, matches, apply) {
    const content = contentOf(editorId);
    if (!content) {
        return false;
    }
    const doc = new DOMParser().parseFromString('<body>' + getHtml(content) + '</body>', 'text/html');
    let changed = false;
    doc.querySelectorAll('img').forEach(function (img) {
        if (matches(img)) {
            apply(img);
            changed = true;
        }
    });
    if (changed) {
        setHtml(content, doc.body.innerHTML);
    }
    return changed;
}

// Points every image with the old source at the new one; returns whether one was found.
export function replaceImageSource(editorId, oldSource, newSource) {
    return updateImages(editorId,
        function (img) { return img.getAttribute('src') === oldSource; },
        function (img) { img.setAttribute('src', newSource); });
}

// Updates the image that carries the object id (data-image-oid), or else the one with the source:
// new source, alternative text and title.
export function updateImageByOidOrSource(editorId, imageOid, sourceUrl, newSourceUrl, alt, title, newImageOid) {
    const byOid = function (img) { return !!imageOid && img.getAttribute('data-image-oid') === imageOid; };
    const bySource = function (img) { return !!sourceUrl && img.getAttribute('src') === sourceUrl; };
    const apply = function (img) {
        if (newSourceUrl) img.setAttribute('src', newSourceUrl);
        if (alt) img.setAttribute('alt', alt); else img.removeAttribute('alt');
        if (title) img.setAttribute('title', title); else img.removeAttribute('title');
        if (newImageOid) img.setAttribute('data-image-oid', newImageOid);
    };
    return updateImages(editorId, byOid, apply) || updateImages(editorId, bySource, apply);
}

// The image at the selection: in the textarea the <img> tag that holds the last caret position (or
// overlaps the selected range), else the selected <img> element or the one around the selection.
// Returns its source and object id (data-image-oid), or null when no image is selected.
export function getSelectedImageInformation(editorId) {
    const content = contentOf(editorId);
    if (!content) {
        return null;
    }
    let img = null;
    if (content.tagName === 'TEXTAREA') {
        const state = (editors[editorId] || {}).state || {};
        const start = state.start != null ? state.start : content.selectionStart;
        const end = state.end != null ? state.end : content.selectionEnd;
        const tags = /<img\b[^>]*>/gi;
        let match;
        while ((match = tags.exec(content.value)) !== null) {
            if (start <= match.index + match[0].length && end >= match.index) {
                img = new DOMParser().parseFromString(match[0], 'text/html').querySelector('img');
                break;
            }
        }
    } else {
        const selection = window.getSelection();
        if (selection && selection.rangeCount > 0) {
            const range = selection.getRangeAt(0);
            let node = range.startContainer.nodeType === Node.ELEMENT_NODE
                ? range.startContainer.childNodes[range.startOffset] || range.startContainer
                : range.startContainer;
            if (node.nodeType !== Node.ELEMENT_NODE) {
                node = node.parentElement;
            }
            if (node && content.contains(node)) {
                img = node.closest('img');
            }
        }
    }
    if (!img) {
        return null;
    }
    return { src: img.getAttribute('src') || '', imageOid: img.getAttribute('data-image-oid') || '' };
}
