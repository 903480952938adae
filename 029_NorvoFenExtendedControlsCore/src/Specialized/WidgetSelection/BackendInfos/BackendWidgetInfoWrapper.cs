using System.Diagnostics;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;

/// <summary>
/// Der ganze diffizile Bitmap/SVG-Kram der verschiedenen BaseWidgetInfos auf einen gemeinsamen Nenner verbiegen.
/// Der Vorteil ist, dass an keiner anderen Stelle abgefragt werden muss, ob das Bild Bitmap- oder SVG-Inhalt hat.
/// </summary>
[DebuggerDisplay("{DebugInfo}")]
internal sealed class BackendWidgetInfoWrapper
{
    /// <summary>
    /// Position des Widgets in der Gesamt-Liste.
    /// </summary>
    public int Index { get; init; }

    /// <summary>
    /// Aktueller Zustand (z. B. selektiert oder gehovert) des Widgets.
    /// </summary>
    public NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos.ItemState State { get; set; }
    
    /// <summary>
    /// Die zugrunde liegende Widget-Information.
    /// </summary>
    public NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Configuration.BaseWidgetInfo UnderlyingInfo { get; init; }

    /// <summary>
    /// Shown by the debugger via DebuggerDisplay; reads the SVG size from SvgImageSize when set,
    /// else from the SVG image itself.
    /// </summary>
    private string DebugInfo
    {
        get
        {
            string typeInfo = (this.IsSvgImage() ? "SVG" : "Bitmap");
            string imageSizeInfo = this.IsSvgImage()
                ? (UnderlyingInfo?.SvgImageSize is null
                    ? $"{((DevExpress.Utils.Svg.SvgImage)UnderlyingInfo?.SvgImage).Width}×{((DevExpress.Utils.Svg.SvgImage)UnderlyingInfo?.SvgImage).Height}"
                    : $"{UnderlyingInfo.SvgImageSize.Value.Width}×{UnderlyingInfo.SvgImageSize.Value.Height}"
                )
                : $"{UnderlyingInfo?.BitmapImage?.Width ?? 0}×{UnderlyingInfo?.BitmapImage?.Height ?? 0}";
            // Example: "3. — Bitmap image, 640×480 pixels."
            return $"{Index}. — {typeInfo} image, {imageSizeInfo} pixels.";
        }
    }
}
