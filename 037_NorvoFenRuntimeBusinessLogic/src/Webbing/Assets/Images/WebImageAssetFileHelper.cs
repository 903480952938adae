using NorvoFen.BaseImaging;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>File operations on image files before they become assets.</summary>
public static class WebImageAssetFileHelper
{
    /// <summary>
    /// Copies the image to <paramref name="destinationFile"/>, reduced proportionally to at most
    /// <paramref name="maxTargetSize"/> pixels wide (never enlarged), in the type its file extension
    /// names; a WebP file is written lossless only without compression.
    /// </summary>
    public static void CopyAndScaleImage(FileInfo sourceFile, FileInfo destinationFile, int maxTargetSize, bool useEmbeddedColorManagement, ImageCompressionType compression)
    {
        if (sourceFile == null) throw new ArgumentNullException(nameof(sourceFile));
        if (destinationFile == null) throw new ArgumentNullException(nameof(destinationFile));

        new ZetaImagingScaler().CopyAndScaleImageFile(
            sourceFile.FullName,
            destinationFile.FullName,
            maxTargetSize > 0 ? maxTargetSize : int.MaxValue,
            ZetaImagingFuncUsageInformation.Default,
            useEmbeddedColorManagement,
            compression == ImageCompressionType.None ? ZetaImagingWebPCompressionMode.Lossless : ZetaImagingWebPCompressionMode.Lossy);
        destinationFile.Refresh();
    }
}
