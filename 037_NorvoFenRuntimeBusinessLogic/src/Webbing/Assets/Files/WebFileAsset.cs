using System.Data;
using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

/// <summary>
/// A file of the project (a download, a document ...). It lies in the folder of its category
/// below media/files/ and is written to the output as /media/files/&lt;folder&gt;/&lt;VisualOutputFileName&gt;.
/// </summary>
public partial class WebFileAsset : WebAsset
{
    public WebFileAsset(WebProject webProject) : base(webProject)
    {
    }

    public override AssetType Type => AssetType.File;

    /// <summary>A folder of the output (below /media/files/) to use instead of the category's.</summary>
    public string? AlternativeVirtualRelativeOutputFolder { get; set; }

    /// <summary>The folder below media/files/ where the file lies: its category's folder.</summary>
    public string RelativeFolder => CategoryID > 0 && Category is { } category ? category.SourceFolderRelative : string.Empty;

    /// <summary>The stored file; null while the asset has none.</summary>
    public FileInfo? SourceFilePath =>
        string.IsNullOrEmpty(SourceFileName)
            ? null
            : new FileInfo(Path.Combine(WebProject.AssetManager.FilesFolder.FullName, RelativeFolder.Replace('/', Path.DirectorySeparatorChar), SourceFileName));

    public bool FileExists => SourceFilePath?.Exists ?? false;

    public long FileSize => FileExists ? SourceFilePath!.Length : 0;

    public string FileExtension => Path.GetExtension(SourceFileName ?? string.Empty);

    public DateTime FileChangeDate => FileExists ? SourceFilePath!.LastWriteTime : DateTime.MinValue;

    public string FormattedFileChangeDate => FileExists ? FileChangeDate.ToString("g", CultureInfo.CurrentCulture) : string.Empty;

    public string PrintableFileSize
    {
        get
        {
            double size = FileSize;
            string[] units = { "Bytes", "KB", "MB", "GB" };
            var unit = 0;
            while (size >= 1024 && unit < units.Length - 1)
            {
                size /= 1024;
                unit++;
            }

            return unit == 0 ? $"{size:0} {units[unit]}" : $"{size:0.#} {units[unit]}";
        }
    }

    /// <summary>The address of the file in the output, from the site's root: "/media/files/&lt;folder&gt;/&lt;name&gt;".</summary>
    public string CalculateRelativeVirtualOutputFilePath() => OutputFolder + (VisualOutputFileName ?? SourceFileName);

    /// <summary>The output folder of the file, from the site's root, ending in "/".</summary>
    internal string OutputFolder
    {
        get
        {
            var folder = string.IsNullOrWhiteSpace(AlternativeVirtualRelativeOutputFolder) ? RelativeFolder : AlternativeVirtualRelativeOutputFolder!.Replace('\\', '/').Trim('/');
            return @"/media/files/" + (folder.Length == 0 ? string.Empty : folder + @"/");
        }
    }

    protected override void DeleteFiles()
    {
        if (SourceFilePath is { Exists: true } file) file.Delete();
    }

    protected internal override void LoadFrom(DataRow row)
    {
        base.LoadFrom(row);
        AlternativeVirtualRelativeOutputFolder = GetString(row, "AlternativeVirtualRelativeOutputFolder");
    }

    protected override void WriteTo(DataRow row)
    {
        base.WriteTo(row);
        row["AlternativeVirtualRelativeOutputFolder"] = ToDb(AlternativeVirtualRelativeOutputFolder);
    }

    public override void CopyFrom(WebObjectBase other, StoreInformation storeInformation)
    {
        base.CopyFrom(other, storeInformation);
        AlternativeVirtualRelativeOutputFolder = ((WebFileAsset)other).AlternativeVirtualRelativeOutputFolder;
    }
}
