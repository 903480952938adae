// The article's rich text editor. The Froala editor library itself is outside code that is not
// shipped here: the editor is a plain editable area in the element with the editor's id, which
// reports its HTML to .NET (OnCoreSendToHostWebApiFromJS, "NonVisualCommunication",
// "contentChanged") and takes "setText" / "getText" / "focus" from the host.
const editors = {};
let settings = null;

function remember(baseUrl, webApiServerUrl, externalPreviewUrl, externalPreviewRootUrl, internalPreviewUrl, theme) {
    if (!settings) {
        settings = { baseUrl, webApiServerUrl, externalPreviewUrl, externalPreviewRootUrl, internalPreviewUrl, theme };
    }
}

export function loadFroalaOnce(baseUrl, webApiServerUrl, externalPreviewUrl, externalPreviewRootUrl, internalPreviewUrl, theme) {
    remember(baseUrl, webApiServerUrl, externalPreviewUrl, externalPreviewRootUrl, internalPreviewUrl, theme);
}

export function preloadFroalaOnce(baseUrl, webApiServerUrl, externalPreviewUrl, externalPreviewRootUrl, internalPreviewUrl, theme) {
    remember(baseUrl, webApiServerUrl, externalPreviewUrl, externalPreviewRootUrl, internalPreviewUrl, theme);
}

function send(editor, controllerName, message, data) {
    return editor.dotNetRef.invokeMethodAsync('OnCoreSendToHostWebApiFromJS', editor.id, controllerName,
        JSON.stringify({ message: message, data: data }));
}

export function initializeFroalaEditor(editorId, content, dotNetRef, licenseKey, editorType, widgetName, fieldName, articleId, language) {
    destroyFroalaEditor(editorId);
    const root = document.getElementById(editorId);
    if (!root) {
        return;
    }
    const area = document.createElement('div');
    area.className = 'fr-element fr-view';
    area.contentEditable = 'true';
    area.spellcheck = true;
    area.lang = language || document.documentElement.lang || 'de';
    area.innerHTML = content || '';
    root.appendChild(area);

    const editor = { id: editorId, root, area, dotNetRef, editorType, widgetName, fieldName, articleId, timer: 0 };
    const onInput = function () {
        clearTimeout(editor.timer);
        editor.timer = setTimeout(function () {
            send(editor, 'NonVisualCommunication', 'contentChanged', { html: area.innerHTML });
        }, 300);
    };
    area.addEventListener('input', onInput);
    area.addEventListener('blur', function () {
        clearTimeout(editor.timer);
        send(editor, 'NonVisualCommunication', 'contentChanged', { html: area.innerHTML });
    });
    editors[editorId] = editor;
}

// Messages from the host: "setText" ({ html }), "getText" (returns the HTML), "focus".
export function notifyFroalaEditorFromHost(editorId, message, json) {
    const editor = editors[editorId];
    if (!editor) {
        return null;
    }
    const data = json ? JSON.parse(json) : null;
    switch (message) {
        case 'setText':
            editor.area.innerHTML = (data && data.html) || '';
            return null;
        case 'getText':
            return editor.area.innerHTML;
        case 'focus':
            focusFroalaEditor(editorId);
            return null;
        default:
            return null;
    }
}

export function focusFroalaEditor(editorId) {
    const editor = editors[editorId];
    if (editor) {
        editor.area.focus();
    }
}

export function destroyFroalaEditor(editorId) {
    const editor = editors[editorId];
    if (!editor) {
        return;
    }
    clearTimeout(editor.timer);
    editor.area.remove();
    delete editors[editorId];
}
