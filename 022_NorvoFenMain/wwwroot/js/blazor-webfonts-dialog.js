// The web fonts dialog's previews: each font is registered once in the page (from its data URL)
// under the CSS family name the preview uses.
const loaded = new Set();

export async function ensureWebFontLoaded(entry) {
    if (!entry || !entry.key || loaded.has(entry.key)) {
        return;
    }
    const face = new FontFace(entry.cssFamily, 'url(' + JSON.stringify(entry.dataUrl) + ')');
    await face.load();
    document.fonts.add(face);
    loaded.add(entry.key);
}
