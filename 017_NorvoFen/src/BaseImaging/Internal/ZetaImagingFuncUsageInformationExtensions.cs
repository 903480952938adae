/*
 * Decides whether imaging work goes to the external scaler, which requires its executable to
 * exist. Without a size, External or Automatic in a 32-bit process qualify. With a size, Automatic
 * also needs width or height at or above its threshold: with threshold 4000, a 4000×10 image
 * qualifies. Internal never does.
 */
using System.Drawing;

namespace NorvoFen.BaseImaging.Internal;

internal static class ZetaImagingFuncUsageInformationExtensions
{
    public static bool WantExternal(this ZetaImagingFuncUsageInformation information)
        => ((information.Usage == ZetaImagingInternalExternalUsage.Automatic && !Environment.Is64BitProcess) || information.Usage == ZetaImagingInternalExternalUsage.External)
            && AppCaller.ExternalScalerExecutableExists;

    public static bool WantExternal(this ZetaImagingFuncUsageInformation information, Size imageSize)
        => (information.Usage == ZetaImagingInternalExternalUsage.Automatic
            ? (!Environment.Is64BitProcess
            && (imageSize.Width >= information.AutomaticScalingThresholdX
                || imageSize.Height >= information.AutomaticScalingThresholdY))
            : information.Usage == ZetaImagingInternalExternalUsage.External)
            && AppCaller.ExternalScalerExecutableExists;
}
