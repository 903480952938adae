/*
 * Replaces each [[ZP.CurrentSkin]] placeholder in outgoing HTML with the current producer skin's
 * short internal name; null or empty HTML is returned unchanged.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.Main.Preview.InternalWebServer;

internal static class ResponsiveExternalPreviewHelper
{
    public static string InsertAdditionalHtml(string html)
    {
        if (!string.IsNullOrEmpty(html))
        {
            return coreDoInsertHtml(html);
        }
        return html;
    }

    private static string coreDoInsertHtml(string text)
    {
        text = text?.Replace("[[ZP.CurrentSkin]]",
            ProducerSkinManager.Instance.CurrentSkin.InternalNameShort);
        return text;
    }
}
