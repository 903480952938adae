using System.Data;
using System.Drawing;
using NorvoFen.BaseImaging;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>
/// An image of the project. Its imported original lies in media/images/original/, the working
/// copy that pages show (scaled and converted for the web) in media/images/working_copy/, and the
/// thumbnails made of the working copy in media/images/thumbnails/. Pages name the image by its
/// ObjectID in their article values; the output holds the working copy as VisualOutputFileName.
/// </summary>
public partial class WebImageAsset : WebAsset
{
    public WebImageAsset(WebProject webProject) : base(webProject)
    {
    }

    public override AssetType Type => AssetType.Image;

    public ImageCompressionType Compression { get; set; }

    /// <summary>The name of the working copy's file in media/images/working_copy/.</summary>
    public string? WorkingCopyFileName { get; set; }

    /// <summary>Width of the working copy in pixels.</summary>
    public int Width { get; set; }

    /// <summary>Height of the working copy in pixels.</summary>
    public int Height { get; set; }

    public Size Size => new(Width, Height);

    /// <summary>The full path of the given version's file; a thumbnail is made when it is not there yet. Null when the asset has no file.</summary>
    public string? GetFilePath(ImageFileVersion1 version)
    {
        var manager = WebProject.AssetManager;
        switch (version)
        {
            case ImageFileVersion1.Original:
                return string.IsNullOrEmpty(SourceFileName) ? null : Path.Combine(manager.ImagesOriginalFolder.FullName, SourceFileName);
            case ImageFileVersion1.WorkingCopy:
                return string.IsNullOrEmpty(WorkingCopyFileName) ? null : Path.Combine(manager.ImagesWorkingCopyFolder.FullName, WorkingCopyFileName);
            default:
                return makeThumbnail(version);
        }
    }

    public string? GetFilePath() => GetFilePath(ImageFileVersion1.WorkingCopy);

    public string? GetFileName(ImageFileVersion1 version) => GetFilePath(version) is { } path ? Path.GetFileName(path) : null;

    public long GetFileSize(ImageFileVersion1 version) => FileLength(GetFilePath(version));

    public long GetFileSize() => GetFileSize(ImageFileVersion1.WorkingCopy);

    public bool DoesFileExist(ImageFileVersion1 version) => GetFilePath(version) is { } path && File.Exists(path);

    public bool DoesFileExist() => DoesFileExist(ImageFileVersion1.WorkingCopy);

    /// <summary>The file name of the image in the output: VisualOutputFileName, else the working copy's.</summary>
    public string? GetVisualOutputFileName() => string.IsNullOrWhiteSpace(VisualOutputFileName) ? WorkingCopyFileName : VisualOutputFileName;

    /// <summary>The image of the given version, loaded from its file (the caller disposes it).</summary>
    public Image GetImage(ImageFileVersion1 version)
    {
        var path = GetFilePath(version);
        if (path == null || !File.Exists(path)) throw new FileNotFoundException($"Das Bild „{Name}“ hat keine Datei für „{version}“.", path);
        return new ZetaImagingLoaderSaver().LoadImage(new FileInfo(path), WebProject.SettingsImages.LoadImagesWithColorProfile);
    }

    /// <summary>Deletes the thumbnails made of the image; they are made again when asked for.</summary>
    public void DeleteThumbnails()
    {
        var folder = WebProject.AssetManager.ImagesThumbnailsFolder;
        if (!folder.Exists || IsNew) return;
        foreach (var file in folder.GetFiles($@"{ID}-*")) file.Delete();
    }

    private static int thumbnailSize(ImageFileVersion1 version) => version switch
    {
        ImageFileVersion1.Thumbnail => 160,
        ImageFileVersion1.Preview => 400,
        ImageFileVersion1.Figure192x192 => 192,
        _ => throw new ArgumentOutOfRangeException(nameof(version), version, "Unbekannte Bildversion."),
    };

    /// <summary>
    /// A thumbnail of the working copy, at most <c>size</c> pixels wide and high, as PNG in
    /// media/images/thumbnails/&lt;ID&gt;-&lt;size&gt;-&lt;working copy name&gt;.png; made again
    /// when the working copy is newer.
    /// </summary>
    private string? makeThumbnail(ImageFileVersion1 version)
    {
        var size = thumbnailSize(version);
        var source = GetFilePath(ImageFileVersion1.WorkingCopy);
        if (source == null || IsNew) return null;
        var folder = WebProject.AssetManager.ImagesThumbnailsFolder;
        var path = Path.Combine(folder.FullName, $@"{ID}-{size}-{Path.GetFileNameWithoutExtension(source)}.png");
        if (File.Exists(path) && File.Exists(source) && File.GetLastWriteTimeUtc(path) >= File.GetLastWriteTimeUtc(source)) return path;
        if (!File.Exists(source)) throw new FileNotFoundException($"Die Arbeitskopie des Bildes „{Name}“ fehlt.", source);

        folder.Create();
        var loaderSaver = new ZetaImagingLoaderSaver();
        var colorProfile = WebProject.SettingsImages.LoadImagesWithColorProfile;
        using var image = loaderSaver.LoadImage(new FileInfo(source), colorProfile);
        using var thumbnail = new ZetaImagingScaler().ReduceSizeProportionally(image, size, size, ZetaImagingFuncUsageInformation.Default, colorProfile);
        loaderSaver.SaveImage(new FileInfo(path), thumbnail);
        return path;
    }

    protected override void DeleteFiles()
    {
        DeleteThumbnails();
        foreach (var version in new[] { ImageFileVersion1.Original, ImageFileVersion1.WorkingCopy })
        {
            if (GetFilePath(version) is { } path && File.Exists(path)) File.Delete(path);
        }
    }

    protected internal override void LoadFrom(DataRow row)
    {
        base.LoadFrom(row);
        Compression = (ImageCompressionType)GetInt(row, "Compression");
        WorkingCopyFileName = GetString(row, "WorkingCopyFileName");
        Width = GetInt(row, "Width");
        Height = GetInt(row, "Height");
        DynamicSettings = WebImageAssetDynamicSettings.FromJson(GetString(row, "DynamicSettings"));
    }

    protected override void WriteTo(DataRow row)
    {
        base.WriteTo(row);
        row["Compression"] = (int)Compression;
        row["WorkingCopyFileName"] = ToDb(WorkingCopyFileName);
        row["Width"] = Width;
        row["Height"] = Height;
        row["DynamicSettings"] = ToDb(DynamicSettings.ToJson());
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        base.CopyFrom(other, storeInformation);
        var source = (WebImageAsset)other;
        Compression = source.Compression;
        WorkingCopyFileName = source.WorkingCopyFileName;
        Width = source.Width;
        Height = source.Height;
        DynamicSettings = WebImageAssetDynamicSettings.FromJson(source.DynamicSettings.ToJson());
    }
}
