using System.Globalization;
using System.Text;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

/// <summary>
/// The images and files of a project ([Asset]) and their categories ([AssetCategory]). The files
/// lie in the project folder below media/: images/original/, images/working_copy/,
/// images/thumbnails/ and files/&lt;category folders&gt;/.
/// </summary>
public partial class WebAssetManager
{
    public const string AutoImportedCategoryName = @"Automatisch importiert";

    public WebAssetManager(WebProject webProject)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    public WebProject WebProject { get; }

    public DirectoryInfo MediaFolder =>
        new(Path.Combine((WebProject.BaseFolderPath ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.")).FullName, @"media"));

    public DirectoryInfo ImagesOriginalFolder => new(Path.Combine(MediaFolder.FullName, @"images", @"original"));

    public DirectoryInfo ImagesWorkingCopyFolder => new(Path.Combine(MediaFolder.FullName, @"images", @"working_copy"));

    public DirectoryInfo ImagesThumbnailsFolder => new(Path.Combine(MediaFolder.FullName, @"images", @"thumbnails"));

    public DirectoryInfo FilesFolder => new(Path.Combine(MediaFolder.FullName, @"files"));

    public DirectoryInfo GetAssetsFolder(AssetType type) =>
        type == AssetType.Image ? new DirectoryInfo(Path.Combine(MediaFolder.FullName, @"images")) : FilesFolder;

    // ---- Assets ----

    private List<WebImageAsset> readImages(string? where, params (string, object)[] parameters) =>
        PageContentQuery.Read(WebProject, WebAsset.AssetTableName, "[Type] = 1" + (where == null ? string.Empty : " AND " + where), () => new WebImageAsset(WebProject), parameters);

    private List<WebFileAsset> readFiles(string? where, params (string, object)[] parameters) =>
        PageContentQuery.Read(WebProject, WebAsset.AssetTableName, "[Type] = 2" + (where == null ? string.Empty : " AND " + where), () => new WebFileAsset(WebProject), parameters);

    public WebImageAssetCollection GetAllImageAssets() => new(readImages(null));

    public List<WebFileAsset> GetAllFileAssets() => readFiles(null);

    public WebImageAsset? GetImageAssetByID(int id) => id <= 0 ? null : readImages("[ID] = @ID", ("@ID", id)).FirstOrDefault();

    public WebFileAsset? GetFileAssetByID(int id) => id <= 0 ? null : readFiles("[ID] = @ID", ("@ID", id)).FirstOrDefault();

    public WebImageAsset? GetImageAssetByObjectID(string? objectID) =>
        string.IsNullOrWhiteSpace(objectID) ? null : readImages("[ObjectID] = @ObjectID", ("@ObjectID", objectID!.Trim())).FirstOrDefault();

    /// <summary>The image with this object ID, else (for a number) with this ID; null for none.</summary>
    public WebImageAsset? GetImageAssetByObjectIDLazy(string? objectID) =>
        GetImageAssetByObjectID(objectID = Misc.WebHelper.GetPlainObjectID(objectID)) ?? (int.TryParse(objectID?.Trim(), out var id) ? GetImageAssetByID(id) : null);

    public WebFileAsset? GetFileAssetByObjectID(string? objectID) =>
        string.IsNullOrWhiteSpace(objectID) ? null : readFiles("[ObjectID] = @ObjectID", ("@ObjectID", objectID!.Trim())).FirstOrDefault();

    public WebFileAsset? GetFileAssetByObjectIDLazy(string? objectID) =>
        GetFileAssetByObjectID(objectID = Misc.WebHelper.GetPlainObjectID(objectID)) ?? (int.TryParse(objectID?.Trim(), out var id) ? GetFileAssetByID(id) : null);

    public WebAsset? GetAssetByObjectID(string? objectID) => (WebAsset?)GetImageAssetByObjectID(objectID) ?? GetFileAssetByObjectID(objectID);

    public WebImageAssetCollection GetImageAssetsByCategoryID(int categoryID) => new(readImages("[CategoryID] = @CategoryID", ("@CategoryID", categoryID)));

    public List<WebFileAsset> GetFileAssetsByCategory(int categoryID) => readFiles("[CategoryID] = @CategoryID", ("@CategoryID", categoryID));

    public List<WebFileAsset> GetFileAssetsByCategory(WebAssetCategory? category) => GetFileAssetsByCategory(category?.ID ?? 0);

    public int CountAssetsInCategory(WebAssetCategory category) =>
        PageContentQuery.Count(WebProject, WebAsset.AssetTableName, "[CategoryID] = @CategoryID", ("@CategoryID", category.ID));

    /// <summary>The image whose output file (VisualOutputFileName) has this name.</summary>
    public WebImageAsset? GetImageAssetByVisualWorkingCopyFileName(string? fileName) =>
        string.IsNullOrWhiteSpace(fileName) ? null : GetAllImageAssets().FirstOrDefault(a => string.Equals(a.GetVisualOutputFileName(), fileName, StringComparison.OrdinalIgnoreCase));

    /// <summary>The image whose stored original file has this name.</summary>
    public WebImageAsset? GetImageAssetByVisualContentCopyFileName(string? fileName) =>
        string.IsNullOrWhiteSpace(fileName) ? null : readImages("[SourceFileName] = @Name", ("@Name", fileName!)).FirstOrDefault();

    /// <summary>The image whose working copy file has this name.</summary>
    public WebImageAsset? GetImageAssetByWorkingCopyFileName(string? fileName) =>
        string.IsNullOrWhiteSpace(fileName) ? null : readImages("[WorkingCopyFileName] = @Name", ("@Name", fileName!)).FirstOrDefault();

    /// <summary>The output folders entered for file assets, each once.</summary>
    public List<string> GetDistinctEnteredFileFolderNames() =>
        GetAllFileAssets().Select(a => a.AlternativeVirtualRelativeOutputFolder?.Trim()).Where(f => !string.IsNullOrEmpty(f))
            .Select(f => f!).Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();

    // ---- Object IDs and file names ----

    public bool IsAssetObjectIDInUse(string objectID, int exceptAssetID) =>
        PageContentQuery.Count(WebProject, WebAsset.AssetTableName, "[ObjectID] = @ObjectID AND [ID] <> @ID", ("@ObjectID", objectID), ("@ID", exceptAssetID)) > 0;

    /// <summary>
    /// An object ID made from <paramref name="name"/> (lower case letters, digits, "-" and "_") that
    /// no other asset than <paramref name="exceptAssetID"/> has: "name", else "name-2", "name-3" ...
    /// </summary>
    public string MakeValidAssetObjectID(string? name, int exceptAssetID)
    {
        var text = (name ?? string.Empty).Trim().ToLowerInvariant().Normalize(NormalizationForm.FormD);
        var builder = new StringBuilder();
        foreach (var c in text)
        {
            if (CharUnicodeInfo.GetUnicodeCategory(c) == UnicodeCategory.NonSpacingMark) continue;
            if (c is >= 'a' and <= 'z' or >= '0' and <= '9' or '_' or '-') builder.Append(c);
            else if (c == 'ß') builder.Append("ss");
            else if (builder.Length > 0 && builder[builder.Length - 1] != '-') builder.Append('-');
        }

        var baseID = builder.ToString().Trim('-');
        if (baseID.Length == 0) baseID = @"asset";
        return MakeUniqueName(baseID, candidate => IsAssetObjectIDInUse(candidate, exceptAssetID));
    }

    public string GenerateAssetObjectID(WebAsset asset) => MakeValidAssetObjectID(asset.Name ?? asset.SourceFileName, asset.ID);

    /// <summary>An output file name for an image that no other image than <paramref name="exceptAssetID"/> writes.</summary>
    public string MakeUniqueVisualOutputFileName(string fileName, int exceptAssetID)
    {
        var taken = new HashSet<string>(GetAllImageAssets().Where(a => a.ID != exceptAssetID).Select(a => a.GetVisualOutputFileName() ?? string.Empty),
            StringComparer.OrdinalIgnoreCase);
        return MakeUniqueName(MakeValidFileName(fileName), taken.Contains);
    }

    /// <summary>"name.ext", else "name-2.ext", "name-3.ext" ... (the first that <paramref name="isTaken"/> refuses not).</summary>
    public static string MakeUniqueName(string name, Func<string, bool> isTaken)
    {
        if (!isTaken(name)) return name;
        var ext = Path.GetExtension(name);
        var stem = name.Substring(0, name.Length - ext.Length);
        for (var i = 2; ; i++)
        {
            var candidate = $@"{stem}-{i}{ext}";
            if (!isTaken(candidate)) return candidate;
        }
    }

    public static string MakeUniqueFilePath(DirectoryInfo folder, string fileName) =>
        Path.Combine(folder.FullName, MakeUniqueName(fileName, n => File.Exists(Path.Combine(folder.FullName, n))));

    /// <summary>The file name without folder, with characters that are not allowed in a file or an address replaced by "-".</summary>
    public static string MakeValidFileName(string fileName)
    {
        var name = Path.GetFileName((fileName ?? string.Empty).Replace('\\', '/').Split('/').Last()).Trim();
        var invalid = Path.GetInvalidFileNameChars().Concat(new[] { '#', '?', '%', '&', '"', '<', '>', '*', ':', '|' }).ToArray();
        var builder = new StringBuilder();
        foreach (var c in name) builder.Append(invalid.Contains(c) || char.IsWhiteSpace(c) ? '-' : c);
        var result = builder.ToString().Trim('-', '.');
        return result.Length == 0 ? @"file" : result;
    }

    // ---- Categories ----

    private List<WebAssetCategory> readCategories(string? where, params (string, object)[] parameters) =>
        PageContentQuery.Read(WebProject, WebAssetCategory.AssetCategoryTableName, where, () => new WebAssetCategory(WebProject), parameters);

    public List<WebAssetCategory> GetAllAssetCategories() => readCategories(null);

    public WebAssetCategory? GetAssetCategoryByID(int id) => id <= 0 ? null : readCategories("[ID] = @ID", ("@ID", id)).FirstOrDefault();

    public WebAssetCategory? GetAssetCategoryByIDOrObjectID(string? idOrObjectID)
    {
        if (string.IsNullOrWhiteSpace(idOrObjectID)) return null;
        return int.TryParse(idOrObjectID!.Trim(), out var id)
            ? GetAssetCategoryByID(id)
            : readCategories("[ObjectID] = @ObjectID", ("@ObjectID", idOrObjectID.Trim())).FirstOrDefault();
    }

    public List<WebAssetCategory> GetAssetCategoriesByType(AssetType type) => readCategories("[Type] = @Type", ("@Type", (int)type));

    /// <summary>
    /// The categories at the root of the type's tree. A project has at least one: when there is
    /// none yet ("Bilder" / "Dateien"), it is made here (unless the project is opened read-only).
    /// </summary>
    public List<WebAssetCategory> GetRootAssetCategories(AssetType type)
    {
        var roots = GetAssetCategoriesByType(type).Where(c => c.ParentID == 0).ToList();
        if (roots.Count > 0 || WebProject.ReadOnlyMode != ReadOnlyMode.Off) return roots;
        var category = new WebAssetCategory(WebProject) { Type = type, Name = type == AssetType.Image ? @"Bilder" : @"Dateien" };
        category.Store(StoreInformation.All);
        return new List<WebAssetCategory> { category };
    }

    public List<WebAssetCategory> GetRootAssetCategories() => GetRootAssetCategories(AssetType.File);

    public WebAssetCategory? GetAssetCategoryByName(string name, AssetType type) =>
        GetAssetCategoriesByType(type).FirstOrDefault(c => c.Name.Equals(name, StringComparison.OrdinalIgnoreCase) || c.UINameIntelligent.Equals(name, StringComparison.OrdinalIgnoreCase));

    /// <summary>The image category (album) with this name; made at the root when missing and <paramref name="createIfNonExistant"/>.</summary>
    public WebAssetCategory? GetAssetCategoryByName(string name, bool createIfNonExistant)
    {
        var category = GetAssetCategoryByName(name, AssetType.Image);
        if (category != null || !createIfNonExistant) return category;
        category = new WebAssetCategory(WebProject) { Type = AssetType.Image, Name = name };
        category.Store(StoreInformation.All);
        return category;
    }

    /// <summary>The album that images imported without a chosen album go to; made when missing.</summary>
    public WebAssetCategory GetImageAssetAutoImportedCategory(StoreInformation storeInformation)
    {
        var category = GetAssetCategoryByName(AutoImportedCategoryName, AssetType.Image);
        if (category != null) return category;
        category = new WebAssetCategory(WebProject) { Type = AssetType.Image, Name = AutoImportedCategoryName };
        category.Store(storeInformation);
        return category;
    }

    public List<string> GetAllDistinctUICategoryNames(AssetType type) =>
        GetAssetCategoriesByType(type).Select(c => c.UINameIntelligent).Where(n => !string.IsNullOrWhiteSpace(n))
            .Distinct(StringComparer.OrdinalIgnoreCase).OrderBy(n => n, StringComparer.OrdinalIgnoreCase).ToList();

    // ---- Copying into another project ----

    /// <summary>
    /// Copies the assets whose object IDs occur among <paramref name="values"/> into
    /// <paramref name="targetProject"/> (into its category of the same name, made when missing),
    /// unless it has an asset with that object ID already. The result maps each copied asset's old
    /// object ID to its object ID in the target project.
    /// </summary>
    public Dictionary<string, string> CopyReferencedAssetsTo(WebProject targetProject, IEnumerable<string> values, StoreInformation storeInformation)
    {
        var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (var value in values.Where(v => !string.IsNullOrWhiteSpace(v)).Select(v => v.Trim()).Distinct(StringComparer.OrdinalIgnoreCase))
        {
            var asset = GetAssetByObjectID(value);
            if (asset == null || targetProject.AssetManager.GetAssetByObjectID(value) != null) continue;

            var categoryName = asset.Category?.Name;
            var category = categoryName == null ? null : targetProject.AssetManager.GetAssetCategoryByName(categoryName, asset.Type);
            if (category == null && categoryName != null)
            {
                category = new WebAssetCategory(targetProject) { Type = asset.Type, Name = categoryName };
                category.Store(storeInformation);
            }

            switch (asset)
            {
                case WebImageAsset image when image.GetFilePath(ImageFileVersion1.Original) is { } original && File.Exists(original):
                    var newImage = new WebImageAsset(targetProject) { Name = image.Name, Description = image.Description, CategoryID = category?.ID ?? 0, Compression = image.Compression };
                    WebImageAssetImportController.SafeImport(storeInformation, newImage, new FileInfo(original), image.GetVisualOutputFileName(),
                        new WebImageImportFormat { MaxWidth = image.Width > 0 ? image.Width : int.MaxValue, MaxHeight = image.Height > 0 ? image.Height : int.MaxValue });
                    newImage.ObjectID = targetProject.AssetManager.MakeValidAssetObjectID(value, newImage.ID);
                    newImage.Store(storeInformation);
                    map[value] = newImage.ObjectID;
                    break;
                case WebFileAsset file when file.SourceFilePath is { Exists: true } source:
                    var newFile = new WebFileAsset(targetProject) { Name = file.Name, Description = file.Description, VisualOutputFileName = file.VisualOutputFileName };
                    WebFileAssetImportController.PerformFileOperation_Import(newFile, source, category);
                    newFile.ObjectID = targetProject.AssetManager.MakeValidAssetObjectID(value, newFile.ID);
                    newFile.Store(storeInformation);
                    map[value] = newFile.ObjectID;
                    break;
            }
        }

        return map;
    }
}
