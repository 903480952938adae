/*
 * Progress border painter that looks up skin elements prefixed with ZetaDarker, so the active skin
 * must define those elements.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.DarkerMarquee;

public class MyDarkerSkinProgressBorderPainter(ISkinProvider provider, bool horz) : SkinProgressBorderPainter(provider, horz)
{
    /// <summary>
    /// Horizontal bars take "ZetaDarker" plus the standard horizontal border element name; vertical
    /// bars take it plus the vertical one.
    /// </summary>
    protected override SkinElementInfo CreateInfo(ObjectInfoArgs e)
    {
        return new SkinElementInfo(EditorsSkins.GetSkin(Provider)[
            IsHorz ? "ZetaDarker" + EditorsSkins.SkinProgressBorder : "ZetaDarker" + EditorsSkins.SkinProgressBorderVert]);
    }
}
