using System;
using System.IO;
using System.Collections.Generic;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using StringHelper = Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper;

namespace NorvoFen.Main.Assets.UI.Images.Main.Models;

public static class WebImageAssetCompactViewModelExtensions
{
    /// <summary>
    /// Fills properties from the other object to the current instance.
    /// </summary>
    /// <param name="this">The <see cref="WebImageAssetCompactViewModel"/> instance to fill.</param>
    /// <param name="other">The WebImageAsset instance to copy data from.</param>
    /// <param name="includePixelDimensions">In some cases (e.g. in the ImageGalleryBox) reading the
    ///  pixel dimensions for each image slows down the rendering process to show the gallery. In these cases,
    ///  we can skip this step and just not show how many pixels the image has.</param>
    public static void FillFromOther(this WebImageAssetCompactViewModel @this, WebImageAsset other, bool includePixelDimensions = true)
    {
        var filePath = other.GetFilePath(ImageFileVersion.PureOriginalNoProgressiveJpeg) ?? string.Empty;
        // A null path becomes an empty string, and no FileInfo is built for it. The empty path then has to
        // be reported as missing, so size, date and pixels fall back to their defaults.
        var fi = string.IsNullOrEmpty(filePath) ? null : new FileInfo(filePath);

        System.Drawing.Size? pixelDimensions = null;
        // Pixel dimensions are read only for an existing file. A failed read is logged and leaves
        // the value null, so one unreadable image never stops the view model from being filled.
        if (includePixelDimensions && fi?.Exists == true)
        {
            try
            {
                pixelDimensions = other.GetImageSizeInPixel(OutputFlavor.Import, ImageFileVersion.PureOriginalNoProgressiveJpeg);
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogError(ex, $"Fehler beim Ermitteln der Bildabmessungen für die Datei \"{filePath}\" (ID: {other.ID}).");
            }
        }

        @this.Id = other.ID;
        @this.CategoryId = other.CategoryID;
        @this.CategoryName = other.CategoryName;
        @this.Name = other.Name;
        @this.OutputFileName = other.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion.FallbackFile);
        @this.ObjectId = other.ObjectID;
        @this.FilePath = filePath;
        @this.FileExists = fi?.Exists == true;
        if (fi?.Exists == true)
        {
            // Size and modified date are read in separate try blocks. If one of them fails, the
            // other can still be set, and the failed one resets to 0 or DateTime.MinValue with a
            // null text.
            try
            {
                @this.Size = fi.Length;
                @this.SizeFormatted = StringHelper.FormatFileSize(fi.Length);
            }
            catch (Exception ex)
            {
                @this.Size = 0L;
                @this.SizeFormatted = null;
                LogAndTraceHelper.LogError(ex, $"Fehler beim Ermitteln der Dateigröße für die Datei \"{filePath}\" (ID: {other.ID}).");
            }
            try
            {
                @this.Modified = fi.LastWriteTime;
                @this.ModifiedFormatted = fi.LastWriteTime.ToString("g");
            }
            catch (Exception ex)
            {
                @this.Modified = DateTime.MinValue;
                @this.ModifiedFormatted = null;
                LogAndTraceHelper.LogError(ex, $"Fehler beim Ermitteln des Änderungsdatums für die Datei \"{filePath}\" (ID: {other.ID}).");
            }
        }
        else
        {
            @this.Size = 0L;
            @this.SizeFormatted = null;
            @this.Modified = DateTime.MinValue;
            @this.ModifiedFormatted = null;
        }
        @this.PixelDimensions = pixelDimensions;
        // The result is formatted as width×height, for example 1920×1080.
        @this.PixelDimensionsFormatted = pixelDimensions.HasValue
            ? $"{pixelDimensions.Value.Width}×{pixelDimensions.Value.Height}"
            : null;
        @this.AltText = other.GetDynamicAltText(string.Empty) ?? string.Empty;
        // Whitespace-only alt text counts as missing. The column shows "Ja" for a missing text and
        // stays empty otherwise.
        @this.AltTextMissingFormatted = string.IsNullOrWhiteSpace(@this.AltText) ? "Ja" : string.Empty;
        @this.IsSvgImage = other.IsSvgImage;
        @this.IsWebPImage = other.IsWebPImage;
        @this.CanProcessWebPImage = other.CanProcessWebPImage;
    }

    /// <summary>
    /// This creates a new view model and fills it through FillFromOther.
    /// </summary>
    public static WebImageAssetCompactViewModel Transform(this WebImageAsset model, bool includePixelDimensions = true)
    {
        var result = new WebImageAssetCompactViewModel();
        result.FillFromOther(model, includePixelDimensions);
        return result;
    }

    public static NorvoFen.Main.Assets.UI.Images.TileGallery.TileItem Transform(this WebImageAssetCompactViewModel model)
    {
        // FileExists can be stale or left unset when the view model was not filled by
        // FillFromOther. Checking the disk again keeps the preview address from being dropped for
        // a file that is there.
        var hasExistingFile = model.FileExists || (!string.IsNullOrWhiteSpace(model.FilePath) && File.Exists(model.FilePath));
        var result = new NorvoFen.Main.Assets.UI.Images.TileGallery.TileItem
        {
            Id = model.Id,
            ImageRevision = model.ImageRevision,
            ImageUrl = hasExistingFile ? NorvoFen.Main.AppHost.MainHost.Instance.PreviewWebServer.MakeGetFileUrl(model.FilePath) : null,
            IconSvg = null, //no need yet
            Title = model.OutputFileName ?? model.Name ?? Path.GetFileName(model.FilePath ?? string.Empty),
            Subtitle = getDetailsString(model),
            Tag = model
        };
        return result;
    }

    /// <summary>
    /// This builds the subtitle from the parts that are present. For example, "1920×1080, 2.4 MB"
    /// when both are known, only the one part when one is known, and an empty string when neither
    /// is.
    /// </summary>
    private static string getDetailsString(WebImageAssetCompactViewModel model)
    {
        var parts = new List<string>();
        if (!string.IsNullOrWhiteSpace(model.PixelDimensionsFormatted))
        {
            parts.Add(model.PixelDimensionsFormatted);
        }
        if (!string.IsNullOrWhiteSpace(model.SizeFormatted))
        {
            parts.Add(model.SizeFormatted);
        }
        return string.Join(", ", parts);
    }
}
