using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>How a website project takes in images (settings/images.xml).</summary>
public sealed class WebProjectSettingsImages : WebProjectSettingsBase
{
    public const int DefaultMaxOriginalImageWidth = 2000;

    public WebProjectSettingsImages(WebProject webProject) : base(webProject, @"images.xml")
    {
    }

    /// <summary>The width an imported image is reduced to (keeping its proportions) when it is wider.</summary>
    public int MaxOriginalImageWidth { get; set; } = DefaultMaxOriginalImageWidth;

    /// <summary>The compression a new image asset gets.</summary>
    public ImageCompressionType DefaultCompression { get; set; }

    /// <summary>Load images with their embedded colour profile (when making working copies and thumbnails).</summary>
    public bool LoadImagesWithColorProfile { get; set; }

    protected override void Read(IPersistentPairStorage storage)
    {
        MaxOriginalImageWidth = ReadInt(storage, nameof(MaxOriginalImageWidth), DefaultMaxOriginalImageWidth);
        DefaultCompression = (ImageCompressionType)ReadInt(storage, nameof(DefaultCompression), (int)ImageCompressionType.None);
        LoadImagesWithColorProfile = ReadBool(storage, nameof(LoadImagesWithColorProfile), false);
    }

    protected override void Write(IPersistentPairStorage storage)
    {
        storage.PersistValue(nameof(MaxOriginalImageWidth), MaxOriginalImageWidth);
        storage.PersistValue(nameof(DefaultCompression), (int)DefaultCompression);
        storage.PersistValue(nameof(LoadImagesWithColorProfile), LoadImagesWithColorProfile);
    }
}
