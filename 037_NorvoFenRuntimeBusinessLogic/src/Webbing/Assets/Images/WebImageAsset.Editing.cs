using System.Drawing;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>What the image editor keeps on an image.</summary>
public partial class WebImageAsset
{
    private const string TransformationsXmlKey = @"TransformationsXml";

    /// <summary>
    /// The editing operations of the image (the image editor's operation list as XML), from which
    /// the working copy is made of the original again when the image is edited once more; null
    /// for an image never edited. Stored with the image's settings.
    /// </summary>
    public string? TransformationsXml
    {
        get => DynamicSettings[TransformationsXmlKey];
        set => DynamicSettings[TransformationsXmlKey] = value;
    }

    /// <summary>
    /// Sets the pixel size of the image that pages show (its working copy) after an edit changed it;
    /// <see cref="Size.Empty"/> reads it from the working copy's file again.
    /// </summary>
    public void SetContentCopyImageSizeInPixel(OutputFlavor flavor, Size size, string reason)
    {
        if (size.IsEmpty && GetFilePath(ImageFileVersion1.WorkingCopy) is { } path && File.Exists(path))
        {
            size = ProducerImageHelper.GetImageDimensionsIntelli(new FileInfo(path));
        }

        Width = size.Width;
        Height = size.Height;
    }
}
