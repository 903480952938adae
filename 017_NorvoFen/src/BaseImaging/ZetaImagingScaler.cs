/*
 * Scales, reduces and zoom-crops System.Drawing images, either in-process through the Imaging
 * ImageScaler and the zoom and crop helpers, or by running the external scaler executable found
 * next to the entry assembly. Each public method validates its arguments, then runs its work
 * inside ZspSimpleFileAccessProtector.Protect, mostly with ImplHelper.ProtectorInfo. On the
 * external path the image is written to a temporary PNG by SourceDestinationImageFileHelper, and a
 * command line is built and passed to AppCaller.HighLevelCall. The result PNG is then read back
 * before the helper deletes the temporary folder. Methods returning an image turn a null result
 * from either path into an InvalidOperationException.
 */
using System.Drawing;
using NorvoFen.BaseImaging.Internal;
using NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;
using ZetaShortPaths;
using Internals = Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.BaseImaging;

/// <summary>
/// Scaling/sizing helper. Uses, if wanted, external scaler app on 32Bit systems
/// due Windows limitation of maximum 2GB for 32Bit app address space.
/// </summary>
public sealed class ZetaImagingScaler
{
    /// <summary>
    /// Checks if image needs to be reduced
    /// </summary>
    /// <param name="image"></param>
    /// <param name="maxWidth"></param>
    /// <param name="maxHeight"></param>
    /// <param name="information"></param>
    /// <returns></returns>
    public bool NeedReduceSizeProportionally(Image image, int maxWidth, int maxHeight, ZetaImagingFuncUsageInformation information)
    {
        // Null checks run outside Protect, so they fail at once, before any protected work starts.
        ArgumentNullException.ThrowIfNull(image);
        ArgumentNullException.ThrowIfNull(information);

        // The size comparison is delegated to the in-process ImageScaler, wrapped in the
        // file-access protector.
        return
            ZspSimpleFileAccessProtector.Protect(
                () => Internals.ImageScaler.NeedReduceSizeProportionally(image, maxWidth, maxHeight),
                ImplHelper.ProtectorInfo);
    }

    /// <summary>
    /// Checks if image needs to be reduced
    /// </summary>
    /// <param name="image"></param>
    /// <param name="maxWidth"></param>
    /// <param name="information"></param>
    /// <returns></returns>
    public bool NeedReduceSizeProportionallyX(Image image, int maxWidth, ZetaImagingFuncUsageInformation information)
    {
        ArgumentNullException.ThrowIfNull(image);
        ArgumentNullException.ThrowIfNull(information);

        return
            ZspSimpleFileAccessProtector.Protect(
                () => Internals.ImageScaler.NeedReduceSizeProportionallyX(image, maxWidth),
                ImplHelper.ProtectorInfo);
    }

    /// <summary>
    /// Checks if image needs to be reduced
    /// </summary>
    /// <param name="image"></param>
    /// <param name="maxHeight"></param>
    /// <param name="information"></param>
    /// <returns></returns>
    public bool NeedReduceSizeProportionallyY(Image image, int maxHeight, ZetaImagingFuncUsageInformation information)
    {
        ArgumentNullException.ThrowIfNull(image);
        ArgumentNullException.ThrowIfNull(information);

        return
            ZspSimpleFileAccessProtector.Protect(
                () => Internals.ImageScaler.NeedReduceSizeProportionallyY(image, maxHeight),
                ImplHelper.ProtectorInfo);
    }

    /// <summary>
    /// Reduce size proportionally
    /// </summary>
    /// <param name="image"></param>
    /// <param name="maxWidth"></param>
    /// <param name="maxHeight"></param>
    /// <param name="information"></param>
    /// <param name="useEmbeddedColorManagement"></param>
    /// <returns></returns>
    public Image ReduceSizeProportionally(Image image, int maxWidth, int maxHeight, ZetaImagingFuncUsageInformation information, bool useEmbeddedColorManagement)
    {
        ArgumentNullException.ThrowIfNull(image);
        ArgumentNullException.ThrowIfNull(information);

        return
            ZspSimpleFileAccessProtector.Protect(
                () =>
                {
                    // The decision uses the image size: with Automatic in a 32-bit process and
                    // thresholds of 4000×4000, a 5000×300 image goes external while a 3000×3000
                    // one stays in-process. External goes out whenever the executable exists.
                    if (information.WantExternal(image.Size))
                    {
                        // Because of using var, the temporary folder stays alive until the lambda
                        // returns, so the result file is loaded before Dispose deletes the folder.
                        // The source PNG is already written by the constructor.
                        using var helper = new SourceDestinationImageFileHelper(image);
                        var ecm = useEmbeddedColorManagement ? "true" : "false";
                        // The whole command is one string passed as the only parameter, so
                        // AppCaller's space join leaves it as is. Paths are quoted so that spaces
                        // in the temp path stay inside one argument, and ecm carries the
                        // colour-management flag as true or false.
                        var cmd = "reduce-image-size"
                            + $" --source-file-path=\"{helper.SourceFilePath.FullName}\""
                            + $" --destination-file-path=\"{helper.DestinationFilePath.FullName}\""
                            + $" --ecm=\"{ecm}\" "
                            + $"--width={maxWidth} "
                            + $"--height={maxHeight} "
                            + "--mode=\"prop\"";
                        // The exit code is discarded. HighLevelCall throws only for -1, so any
                        // other failure shows up only as a missing destination file, which
                        // GetDestinationImage reports as null and the null check after Protect
                        // turns into an InvalidOperationException.
                        AppCaller.HighLevelCall(cmd);
                        return helper.GetDestinationImage(useEmbeddedColorManagement);
                    }
                    else
                    {
                        // The in-process branch returns the ImageScaler result directly. A null
                        // from it also ends in the InvalidOperationException.
                        return Internals.ImageScaler.ReduceSizeProportionally(image, maxWidth, maxHeight);
                    }
                },
                ImplHelper.ProtectorInfo) ?? throw new InvalidOperationException("Scaling result image was null.");
    }

    /// <summary>
    /// Reduce size proportionally
    /// </summary>
    /// <param name="image"></param>
    /// <param name="maxWidth"></param>
    /// <param name="information"></param>
    /// <param name="useEmbeddedColorManagement"></param>
    /// <returns></returns>
    public Image ReduceSizeProportionallyX(Image image, int maxWidth, ZetaImagingFuncUsageInformation information, bool useEmbeddedColorManagement)
    {
        ArgumentNullException.ThrowIfNull(image);
        ArgumentNullException.ThrowIfNull(information);

        return
            ZspSimpleFileAccessProtector.Protect(
                () =>
                {
                    if (information.WantExternal(image.Size))
                    {
                        using var helper = new SourceDestinationImageFileHelper(image);
                        var ecm = useEmbeddedColorManagement ? "true" : "false";
                        // This is the width-only variant: height is sent as 0, and mode prop-x
                        // pairs with ReduceSizeProportionallyX in the in-process branch.
                        var cmd = "reduce-image-size"
                            + $" --source-file-path=\"{helper.SourceFilePath.FullName}\""
                            + $" --destination-file-path=\"{helper.DestinationFilePath.FullName}\""
                            + $" --ecm=\"{ecm}\" "
                            + $"--width={maxWidth} "
                            + "--height=0 --mode=\"prop-x\"";
                        AppCaller.HighLevelCall(cmd);
                        return helper.GetDestinationImage(useEmbeddedColorManagement);
                    }
                    else
                    {
                        return Internals.ImageScaler.ReduceSizeProportionallyX(image, maxWidth);
                    }
                },
                ImplHelper.ProtectorInfo) ?? throw new InvalidOperationException("Scaling result image was null.");
    }

    /// <summary>
    /// Reduce size proportionally
    /// </summary>
    /// <param name="image"></param>
    /// <param name="maxHeight"></param>
    /// <param name="information"></param>
    /// <param name="useEmbeddedColorManagement"></param>
    /// <returns></returns>
    public Image ReduceSizeProportionallyY(Image image, int maxHeight, ZetaImagingFuncUsageInformation information, bool useEmbeddedColorManagement)
    {
        ArgumentNullException.ThrowIfNull(image);
        ArgumentNullException.ThrowIfNull(information);

        return
            ZspSimpleFileAccessProtector.Protect(
                () =>
                {
                    if (information.WantExternal(image.Size))
                    {
                        using var helper = new SourceDestinationImageFileHelper(image);
                        var ecm = useEmbeddedColorManagement ? "true" : "false";
                        // This mirrors the X variant: width is sent as 0, and mode prop-y pairs
                        // with ReduceSizeProportionallyY in the in-process branch.
                        var cmd = "reduce-image-size"
                            + $" --source-file-path=\"{helper.SourceFilePath.FullName}\""
                            + $" --destination-file-path=\"{helper.DestinationFilePath.FullName}\""
                            + $" --ecm=\"{ecm}\" --width=0 "
                            + $"--height={maxHeight} "
                            + "--mode=\"prop-y\"";
                        AppCaller.HighLevelCall(cmd);
                        return helper.GetDestinationImage(useEmbeddedColorManagement);
                    }
                    else
                    {
                        return Internals.ImageScaler.ReduceSizeProportionallyY(image, maxHeight);
                    }
                },
                ImplHelper.ProtectorInfo) ?? throw new InvalidOperationException("Scaling result image was null.");
    }

    /// <summary>
    /// Real internal scaling
    /// </summary>
    /// <param name="image"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <param name="information"></param>
    /// <param name="useEmbeddedColorManagement"></param>
    /// <returns></returns>
    public Image ScaleImage(Image image, int width, int height, ZetaImagingFuncUsageInformation information, bool useEmbeddedColorManagement)
    {
        ArgumentNullException.ThrowIfNull(image);
        ArgumentNullException.ThrowIfNull(information);

        return
            ZspSimpleFileAccessProtector.Protect(
                () =>
                {
                    if (information.WantExternal(image.Size))
                    {
                        using var helper = new SourceDestinationImageFileHelper(image);
                        var ecm = useEmbeddedColorManagement ? "true" : "false";
                        // It is the same reduce-image-size command as the proportional methods;
                        // only mode scale differs, pairing with ImageScaler.ScaleImage and its
                        // exact width and height.
                        var cmd = "reduce-image-size"
                            + $" --source-file-path=\"{helper.SourceFilePath.FullName}\""
                            + $" --destination-file-path=\"{helper.DestinationFilePath.FullName}\""
                            + $" --ecm=\"{ecm}\" "
                            + $"--width={width} "
                            + $"--height={height} "
                            + "--mode=\"scale\"";
                        AppCaller.HighLevelCall(cmd);
                        return helper.GetDestinationImage(useEmbeddedColorManagement);
                    }
                    else
                    {
                        return Internals.ImageScaler.ScaleImage(image, width, height);
                    }
                },
                ImplHelper.ProtectorInfo) ?? throw new InvalidOperationException("Scaling result image was null.");
    }

    /// <summary>
    /// Cut image to crop size and scale to crop size if wanted, using given zoom factor and border protection.
    /// </summary>
    /// <param name="image"></param>
    /// <param name="zoomFactor"></param>
    /// <param name="borderProtection"></param>
    /// <param name="cropRectangle"></param>
    /// <param name="information"></param>
    /// <param name="useEmbeddedColorManagement"></param>
    /// <returns></returns>
    public Image ZoomAndCropAndSizeImage(Image image, float zoomFactor, ZetaImagingZoomBorderProtection borderProtection, Rectangle cropRectangle, ZetaImagingFuncUsageInformation information, bool useEmbeddedColorManagement)
    {
        ArgumentNullException.ThrowIfNull(image);
        ArgumentNullException.ThrowIfNull(information);

        // Unlike the other methods, this one hands null to Protect in place of
        // ImplHelper.ProtectorInfo.
        return
            ZspSimpleFileAccessProtector.Protect(
                () =>
                {
                    if (information.WantExternal(image.Size))
                    {
                        using var helper = new SourceDestinationImageFileHelper(image);
                        var ecm = useEmbeddedColorManagement ? "true" : "false";
                        // The zoom factor uses invariant culture, so 1.5 is sent as "1.5" and not
                        // as "1,5" under a comma-decimal locale. Border flags go as their int
                        // value, so Left|Bottom becomes 9, and the crop rectangle is split into
                        // width, height, left and top.
                        var cmd = "crop-image"
                            + $" --source-file-path=\"{helper.SourceFilePath.FullName}\""
                            + $" --destination-file-path=\"{helper.DestinationFilePath.FullName}\""
                            + $" --zoom-factor=\"{zoomFactor.ToString(System.Globalization.CultureInfo.InvariantCulture)}\" "
                            + $"--border-protection=\"{(int)borderProtection}\" "
                            + $"--ecm=\"{ecm}\" "
                            + $"--crop-width=\"{cropRectangle.Width}\" "
                            + $"--crop-height=\"{cropRectangle.Height}\" "
                            + $"--crop-left=\"{cropRectangle.Left}\" "
                            + $"--crop-top=\"{cropRectangle.Top}\" ";

                        AppCaller.HighLevelCall(cmd);
                        return helper.GetDestinationImage(useEmbeddedColorManagement);
                    }
                    else
                    {
                        // The image is first zoomed towards the crop size with border protection.
                        // The zoomed copy is disposed when the lambda ends, after the crop has
                        // produced its own image.
                        using var zoomedImage = ImageZoomHelper.ZoomImage(image, zoomFactor, borderProtection, cropRectangle.Size);
                        // The crop cuts cropRectangle out of the zoomed image and sizes the result
                        // to cropRectangle.Size; only this new image is returned to the caller.
                        var croppedImage = ImageCropHelper.CropImageAndSize(zoomedImage, cropRectangle, cropRectangle.Size);
                        return croppedImage;
                    }
                },
                null)
            ?? throw new InvalidOperationException("Scaling result image was null.");
    }

    /// <summary>
    /// Copies a image file and scales it directly
    /// </summary>
    /// <param name="sourceFilePath"></param>
    /// <param name="destinationFilePath"></param>
    /// <param name="maxWidthInPixel"></param>
    /// <param name="information"></param>
    /// <param name="useEmbeddedColorManagement"></param>
    /// <param name="webPCompressionMode"></param>
    public void CopyAndScaleImageFile(string sourceFilePath, string destinationFilePath, int maxWidthInPixel, ZetaImagingFuncUsageInformation information, bool useEmbeddedColorManagement, ZetaImagingWebPCompressionMode webPCompressionMode = ZetaImagingWebPCompressionMode.Lossy)
    {
        // Both paths and the usage information are checked before any file or folder is touched.
        ArgumentException.ThrowIfNullOrWhiteSpace(sourceFilePath);
        ArgumentException.ThrowIfNullOrWhiteSpace(destinationFilePath);
        ArgumentNullException.ThrowIfNull(information);

        var zlpSourceFilePath = new FileInfo(sourceFilePath);
        var zlpDestinationFilePath = new FileInfo(destinationFilePath);

        ZspSimpleFileAccessProtector.Protect(
            () =>
            {
                // The destination folder is created before either branch, so both the external
                // process and the in-process save or copy can write into it.
                zlpDestinationFilePath.Directory?.Create();

                // This uses the size-less overload, since no image is loaded yet: Automatic goes
                // external only in a 32-bit process, whatever the image size.
                if (information.WantExternal())
                {
                    var ecm = useEmbeddedColorManagement ? "true" : "false";
                    var webpCompression = webPCompressionMode == ZetaImagingWebPCompressionMode.Lossless ? "lossless" : "lossy";
                    // The external tool works directly on the caller's files, with no temp copy,
                    // and also receives the WebP mode; only Lossless maps to lossless, and every
                    // other value maps to lossy.
                    var cmd = "reduce-image-size"
                        + $" --source-file-path=\"{sourceFilePath}\""
                        + $" --destination-file-path=\"{destinationFilePath}\""
                        + $" --ecm=\"{ecm}\""
                        + $" --webp-compression-mode=\"{webpCompression}\" "
                        + $"--width={maxWidthInPixel} "
                        + "--height=0 --mode=\"prop-x\"";
                    var retVal = AppCaller.HighLevelCall(cmd);
                    
                    // Exit codes 0 and 1 count as success. -1 has already been turned into an
                    // exception by HighLevelCall, and any other value throws here.
                    if (retVal is 0 or 1)
                    {
                        return;
                    }
                    else
                    {
                        throw new ArgumentOutOfRangeException($"Rückgabewert {retVal} unerwartet.");
                    }
                }
                else
                {
                    var loaderSaver = new ZetaImagingLoaderSaver();

                    using (var image = loaderSaver.LoadImage(zlpSourceFilePath, useEmbeddedColorManagement, null))
                    {
                        // When WantExternal() is false, WantExternal(size) is false as well:
                        // Automatic means 64-bit or no executable, Internal never qualifies, and
                        // External fails only without the executable. So the reduction below
                        // always takes its in-process branch.
                        if (NeedReduceSizeProportionallyX(image, maxWidthInPixel, information))
                        {
                            using var reducedImage = ReduceSizeProportionallyX(
                                image, maxWidthInPixel, information, useEmbeddedColorManagement);

                            // The reduced image is saved with the chosen WebP mode, and the source
                            // file is passed along too. Returning here disposes both images and
                            // skips the copy.
                            loaderSaver.SaveResizedImage(zlpDestinationFilePath, reducedImage, webPCompressionMode, zlpSourceFilePath);
                            return;
                        }
                    }

                    // This is reached only when no reduction is needed, after the using block has
                    // already disposed the loaded image; the source is then copied to the
                    // destination with CopyFileExact.
                    ZspIOHelper.CopyFileExact(zlpSourceFilePath.FullName, zlpDestinationFilePath.FullName, true);
                }
            },
            ImplHelper.ProtectorInfo);
    }
}
