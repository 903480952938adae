using System.Drawing;
using NorvoFen.BaseImaging;
using NorvoFen.ImageEditing.Core.Special.ZoomPanBusinessLogic;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>
/// Cuts a frame of a given size out of an image, as the crop selections show it: the image covers
/// the frame, enlarged by the zoom (1: just covering), and the pan (-100 … 100 per axis, 0 centred)
/// moves the frame from one edge of the image to the other.
/// </summary>
public static class ImageCropFileController
{
    /// <summary>
    /// The cropped image as a new temporary file named <paramref name="fileNameWithoutExtension"/>
    /// (PNG when parts of the frame stay transparent, else the source's type); with
    /// <paramref name="inOwnTemporaryFolder"/> in a new folder of its own below the temporary folder.
    /// </summary>
    public static FileInfo CreateTemporaryCroppedImage(
        FileInfo sourceFile,
        string fileNameWithoutExtension,
        int width,
        int height,
        decimal zoom,
        int panX,
        int panY,
        bool useEmbeddedColorManagement,
        bool inOwnTemporaryFolder)
    {
        if (sourceFile == null) throw new ArgumentNullException(nameof(sourceFile));
        if (width <= 0 || height <= 0) throw new ArgumentOutOfRangeException(nameof(width), "Die Größe des Ausschnitts muss positiv sein.");

        var loaderSaver = new ZetaImagingLoaderSaver();
        using var image = loaderSaver.LoadImage(sourceFile, useEmbeddedColorManagement);

        var cover = Math.Max(width / (float)image.Width, height / (float)image.Height);
        var zoomFactor = cover * (float)(zoom > 0 ? zoom : 1m);
        var overflowX = Math.Max(0, (int)Math.Round(image.Width * zoomFactor) - width);
        var overflowY = Math.Max(0, (int)Math.Round(image.Height * zoomFactor) - height);
        var offset = new Point(-(int)Math.Round(overflowX * (clampPan(panX) + 100) / 200.0), -(int)Math.Round(overflowY * (clampPan(panY) + 100) / 200.0));

        var result = ImageZoomCropOperationController.ZoomCropImage(new ImageZoomCropOperationInformation
        {
            InMemoryContentImage = image,
            InMemoryCropSize = new Size(width, height),
            InMemoryImageZoomFactor = zoomFactor,
            InMemoryImageToCropRectOffset = offset,
        }, useEmbeddedColorManagement);

        using var cropped = result.Image!;
        var folder = inOwnTemporaryFolder ? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(@"N")) : Path.GetTempPath();
        Directory.CreateDirectory(folder);
        var extension = result.WantPng ? @".png" : sourceFile.Extension;
        var name = string.IsNullOrWhiteSpace(fileNameWithoutExtension) ? Path.GetFileNameWithoutExtension(sourceFile.Name) : fileNameWithoutExtension;
        var target = new FileInfo(Path.Combine(folder, (inOwnTemporaryFolder ? name : name + @"-" + Guid.NewGuid().ToString(@"N")) + extension));
        loaderSaver.SaveImage(target, cropped);
        target.Refresh();
        return target;
    }

    private static int clampPan(int pan) => Math.Max(-100, Math.Min(100, pan));
}
