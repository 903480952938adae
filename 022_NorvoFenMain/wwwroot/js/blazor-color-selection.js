// The colour dialog's screen pipette (the browser's EyeDropper API where the engine has it).
let controller = null;

export function isEyeDropperSupported() {
    return typeof window.EyeDropper === 'function';
}

// Resolves to { status: "picked" | "cancelled" | "unsupported" | "failed", sRgbHex, errorName }.
export async function openEyeDropper() {
    if (!isEyeDropperSupported()) {
        return { status: 'unsupported', sRgbHex: null, errorName: null };
    }
    cancelEyeDropper();
    controller = new AbortController();
    try {
        const result = await new window.EyeDropper().open({ signal: controller.signal });
        return { status: 'picked', sRgbHex: result.sRGBHex, errorName: null };
    } catch (e) {
        const name = (e && e.name) || null;
        return { status: name === 'AbortError' ? 'cancelled' : 'failed', sRgbHex: null, errorName: name };
    } finally {
        controller = null;
    }
}

export function cancelEyeDropper() {
    if (controller) {
        controller.abort();
        controller = null;
    }
}
