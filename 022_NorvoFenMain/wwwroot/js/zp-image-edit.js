// The image editor's preview: dragging with the pointer on the preview frame, and the size an
// image of the given dimensions takes when fitted into the stage.
export function capturePointer(element, pointerId) {
    try {
        element.setPointerCapture(pointerId);
        return true;
    } catch (e) {
        return false;
    }
}

export function releasePointer(element, pointerId) {
    try {
        if (element.hasPointerCapture(pointerId)) {
            element.releasePointerCapture(pointerId);
        }
    } catch (e) {
        // The pointer was already released.
    }
}

// x and y are relative (0..1) and clamped to the frame; rawX and rawY in pixels from its corner.
export function getRelativePointerPosition(element, clientX, clientY) {
    const r = element.getBoundingClientRect();
    const rawX = clientX - r.left;
    const rawY = clientY - r.top;
    const clamp = function (v) { return Math.min(1, Math.max(0, v)); };
    return {
        x: r.width > 0 ? clamp(rawX / r.width) : 0,
        y: r.height > 0 ? clamp(rawY / r.height) : 0,
        rawX: rawX,
        rawY: rawY,
        clientX: clientX,
        clientY: clientY,
        frameWidth: r.width,
        frameHeight: r.height
    };
}

export function getContainedSize(element, sourceWidth, sourceHeight) {
    const r = element.getBoundingClientRect();
    if (!(sourceWidth > 0 && sourceHeight > 0) || r.width <= 0 || r.height <= 0) {
        return { width: 0, height: 0 };
    }
    const scale = Math.min(r.width / sourceWidth, r.height / sourceHeight);
    return { width: sourceWidth * scale, height: sourceHeight * scale };
}
