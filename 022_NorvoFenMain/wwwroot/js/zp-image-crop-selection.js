// The crop dialog's stage: its size on screen, so that the selection is drawn to scale.
export function getElementSize(element) {
    if (!element) {
        return null;
    }
    const r = element.getBoundingClientRect();
    return { width: r.width, height: r.height };
}
