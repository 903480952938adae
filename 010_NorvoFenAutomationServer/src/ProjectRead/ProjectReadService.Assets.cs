/*
 * Copies an asset's stored file to a folder outside the project and provides helpers shared by the
 * asset operations. The helpers map assets and usages to result records, parse asset-type and
 * image-version strings, check destination file names and look up assets by ID. ExportAsset opens
 * the project in ReadOnlyExceptPageInstances mode and picks the source file according to the asset
 * type. It rejects destinations inside the project and copies with optional overwrite. The result
 * reports the source and destination paths, the copied size and whether an existing file was
 * replaced.
 */
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Basic;
using Zeta.VoyagerLibrary.Core.Text;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
  /// <summary>
  /// Defaults: a null destinationFileName reuses the source file's name, overwrite is false, and
  /// imageVersion is "original". The version argument is only read for image assets.
  /// </summary>
  public AssetExportResult ExportAsset(string projectPath, string assetType, int assetId,
    string destinationFolderPath, string? destinationFileName = null, bool overwrite = false,
    string imageVersion = "original")
  {
    // This check runs before the project is opened, so a blank folder argument never opens the
    // project.
    if (string.IsNullOrWhiteSpace(destinationFolderPath))
      throw new ArgumentException("Ein Zielordner für den Asset-Export muss angegeben werden.", nameof(destinationFolderPath));

    return OpenProject(projectPath, ReadOnlyMode.ReadOnlyExceptPageInstances, (project, resolvedProjectPath) =>
      {
        var type = ParseAssetType(assetType);
        // The raw folder text is trimmed of whitespace and surrounding double quotes, environment
        // variables are expanded, and the result is made absolute. For example, "%TEMP%\out" in
        // quotes becomes the full path of out under the expanded TEMP folder.
        var destinationFolder = new DirectoryInfo(Path.GetFullPath(Environment.ExpandEnvironmentVariables(destinationFolderPath.Trim().Trim('"'))));
        var projectDirectory = new DirectoryInfo(resolvedProjectPath);

        // A destination equal to the project directory or below it, as IsSameOrChildDirectory
        // reports, is rejected before any file is touched.
        if (IsSameOrChildDirectory(projectDirectory, destinationFolder))
          throw new ArgumentException("Der Asset-Export-Zielordner darf nicht innerhalb des Projekts liegen.", nameof(destinationFolderPath));

        AssetInfo assetInfo;
        FileInfo sourceFile;
        // This stays null for file assets and is reported that way in the export info.
        string? imageVersionName = null;

        if (type == AssetType.Image)
        {
          var imageAsset = GetImageAsset(project, assetId, nameof(assetId));
          var (imageFileVersion, normalizedImageVersionName) = ParseImageAssetExportVersion(imageVersion);
          imageVersionName = normalizedImageVersionName;
          sourceFile = ResolveImageAssetFile(imageAsset, imageFileVersion, imageVersionName);
          assetInfo = ToAssetInfo(imageAsset);
        }
        else
        {
          var fileAsset = GetFileAsset(project, assetId, nameof(assetId));
          // A file asset without a stored source path and one whose path no longer exists both
          // raise FileNotFoundException. Only the second includes the path in the exception.
          sourceFile = fileAsset.SourceFilePath ?? throw new FileNotFoundException($"Der Datei-Asset mit ID {assetId} hat keinen gespeicherten Quelldateipfad.");

          if (!sourceFile.Exists)
            throw new FileNotFoundException($"Die Quelldatei des Datei-Assets mit ID {assetId} wurde nicht gefunden: „{sourceFile.FullName}“.", sourceFile.FullName);

          assetInfo = ToAssetInfo(fileAsset);
        }

        // The destination name is validated before the folder is created, so a bad name leaves no
        // new folder behind.
        var fileName = ResolveDestinationFileName(destinationFileName, sourceFile.Name, nameof(destinationFileName));

        // DirectoryInfo.Create does nothing when the folder already exists and also creates
        // missing parent folders.
        destinationFolder.Create();

        var destinationFile = new FileInfo(Path.Combine(destinationFolder.FullName, fileName));
        // Existence is recorded before the copy so the result can say whether an earlier file was
        // overwritten.
        var destinationFileExistedBeforeCopy = destinationFile.Exists;

        // This earlier check gives a specific message; CopyTo would otherwise throw its own
        // IOException when overwrite is false.
        if (destinationFileExistedBeforeCopy && !overwrite)
          throw new IOException($"Die Asset-Exportdatei „{destinationFile.FullName}“ existiert bereits.");

        sourceFile.CopyTo(destinationFile.FullName, overwrite);
        // FileInfo caches file state, so without Refresh the Length and Name read below could
        // reflect the state before the copy.
        destinationFile.Refresh();

        return new AssetExportResult(
          AutomationServerDiscovery.CreateMetadata(
            "zp_asset_export",
            "A project image or file asset source file was copied to a local destination folder outside the project tree.",
            ["Use export.destination_file_path as the copied file.", "Call zp_assets_list when you need to refresh the project asset inventory."],
            ["zp_assets_list", "zp_asset_usages_get", "zp_image_asset_import", "zp_file_asset_import", "zp_usage_guide"],
            ["The destination folder must be outside the project tree.", "Image assets export the stored original or working-copy file, not a freshly rendered responsive output file.", "Existing destination files are rejected unless overwrite=true."]),
          new AutomationMutationInfo("export_asset", true, ["ExportFile"], Array.Empty<string>(), null),
          BuildProjectInfo(project, resolvedProjectPath),
          assetInfo,
          new AssetExportInfo(type == AssetType.Image ? "image" : "file", assetId, imageVersionName, sourceFile.FullName, destinationFile.FullName, destinationFile.Name, destinationFile.Length, destinationFileExistedBeforeCopy));
      });
  }

  /// <summary>
  /// The reported file name comes from the original version, but the file size comes from the
  /// working copy.
  /// </summary>
  private static AssetInfo ToAssetInfo(WebImageAsset asset)
  {
    return new AssetInfo("image", asset.ID, asset.ObjectID, asset.Name, asset.CategoryID, asset.CategoryName, asset.GetFileName(ImageFileVersion1.Original), asset.GetVisualOutputFileName(), asset.GetFileSize(ImageFileVersion1.WorkingCopy));
  }

  private static AssetInfo ToAssetInfo(WebFileAsset asset)
  {
    return new AssetInfo("file", asset.ID, asset.ObjectID, asset.Name, asset.CategoryID, asset.CategoryName, asset.SourceFileName, asset.VisualOutputFileName, asset.FileSize);
  }

  /// <summary>
  /// Image and file usages share the same AssetUsageInfo shape; the two overloads differ only in
  /// the usage type they read.
  /// </summary>
  private static AssetUsageInfo ToAssetUsageInfo(ImageAssetUsage usage)
  {
    return new AssetUsageInfo(
      GetAssetUsageType(usage.PageID, usage.ArticleID, usage.ContainerID, usage.ParagraphID, usage.ParagraphColumnID, usage.AttributeID, usage.ShopCategoryID, usage.ShopArticleID, usage.ShopArticleVariantID, usage.ShopSettingID, usage.ShopOptionValueID),
      usage.GetUIName(),
      usage.CanGoto(),
      usage.PageID,
      usage.PageName,
      usage.ArticleID,
      usage.ArticleName,
      usage.ContainerID,
      usage.ParagraphID,
      usage.ParagraphColumnID,
      usage.AttributeID,
      usage.AttributeName,
      usage.InShop,
      usage.ShopEntityName,
      usage.ShopCategoryID,
      usage.ShopCategoryName,
      usage.ShopArticleID,
      usage.ShopArticleName,
      usage.ShopArticleVariantID,
      usage.ShopArticleVariantName,
      usage.ShopSettingID,
      usage.ShopSettingName,
      usage.ShopOptionValueID,
      usage.ShopOptionValueName);
  }

  private static AssetUsageInfo ToAssetUsageInfo(FileAssetUsage usage)
  {
    return new AssetUsageInfo(
      GetAssetUsageType(usage.PageID, usage.ArticleID, usage.ContainerID, usage.ParagraphID, usage.ParagraphColumnID, usage.AttributeID, usage.ShopCategoryID, usage.ShopArticleID, usage.ShopArticleVariantID, usage.ShopSettingID, usage.ShopOptionValueID),
      usage.GetUIName(),
      usage.CanGoto(),
      usage.PageID,
      usage.PageName,
      usage.ArticleID,
      usage.ArticleName,
      usage.ContainerID,
      usage.ParagraphID,
      usage.ParagraphColumnID,
      usage.AttributeID,
      usage.AttributeName,
      usage.InShop,
      usage.ShopEntityName,
      usage.ShopCategoryID,
      usage.ShopCategoryName,
      usage.ShopArticleID,
      usage.ShopArticleName,
      usage.ShopArticleVariantID,
      usage.ShopArticleVariantName,
      usage.ShopSettingID,
      usage.ShopSettingName,
      usage.ShopOptionValueID,
      usage.ShopOptionValueName);
  }

  /// <summary>
  /// The first positive ID in this fixed order decides the type, so finer page-level targets win
  /// over the page itself. For example, pageId 5 with paragraphId 12 gives "paragraph". Page IDs
  /// are checked before shop IDs, and if every ID is zero or negative the result is "unknown".
  /// </summary>
  private static string GetAssetUsageType(int pageId, int articleId, int containerId, int paragraphId, int paragraphColumnId, int attributeId, int shopCategoryId, int shopArticleId, int shopArticleVariantId, int shopSettingId, int shopOptionValueId)
  {
    if (attributeId > 0) return "attribute";
    if (articleId > 0) return "article";
    if (containerId > 0) return "container";
    if (paragraphId > 0) return "paragraph";
    if (paragraphColumnId > 0) return "paragraph_column";
    if (pageId > 0) return "page";
    if (shopArticleId > 0) return "shop_article";
    if (shopCategoryId > 0) return "shop_category";
    if (shopArticleVariantId > 0) return "shop_article_variant";
    if (shopSettingId > 0) return "shop_setting";
    if (shopOptionValueId > 0) return "shop_option_value";

    return "unknown";
  }

  /// <summary>
  /// Matches the English or German words for image and file ignoring case, then falls back to
  /// Enum.TryParse with case ignored. That fallback also accepts enum member names and numeric
  /// text.
  /// </summary>
  private static AssetType ParseAssetType(string assetType)
  {
    var normalized = NormalizeRequired(assetType, nameof(assetType));

    if (normalized.EqualsNoCase("image") || normalized.EqualsNoCase("bild"))
      return AssetType.Image;

    if (normalized.EqualsNoCase("file") || normalized.EqualsNoCase("datei"))
      return AssetType.File;

    if (Enum.TryParse<AssetType>(normalized, true, out var directValue))
      return directValue;

    throw new ArgumentException("assetType muss „image“ oder „file“ sein.", nameof(assetType));
  }

  /// <summary>
  /// Every value other than Image is reported as "file".
  /// </summary>
  private static string ToAssetTypeName(AssetType assetType)
  {
    return assetType == AssetType.Image ? "image" : "file";
  }

  private static (ImageFileVersion1 imageFileVersion, string imageVersionName) ParseImageAssetExportVersion(string? imageVersion)
  {
    // Null or whitespace means "original". Hyphens become underscores, so "Working-Copy" matches
    // "working_copy". The short forms "workingcopy" and "working" are accepted too.
    var normalized = string.IsNullOrWhiteSpace(imageVersion)
      ? "original"
      : imageVersion.Trim().Replace("-", "_", StringComparison.OrdinalIgnoreCase);

    if (normalized.EqualsNoCase("original"))
      return (ImageFileVersion1.Original, "original");

    if (normalized.EqualsNoCase("working_copy") || normalized.EqualsNoCase("workingcopy") || normalized.EqualsNoCase("working"))
      return (ImageFileVersion1.WorkingCopy, "working_copy");

    throw new ArgumentException("imageVersion muss „original“ oder „working_copy“ sein.", nameof(imageVersion));
  }

  private static FileInfo ResolveImageAssetFile(WebImageAsset imageAsset, ImageFileVersion1 imageVersion, string imageVersionName)
  {
    // A blank stored path and a path that no longer exists both raise FileNotFoundException naming
    // the requested version.
    var filePath = imageAsset.GetFilePath(imageVersion);

    if (string.IsNullOrWhiteSpace(filePath))
      throw new FileNotFoundException($"Das Bild-Asset mit ID {imageAsset.ID} hat keinen gespeicherten Dateipfad für Version „{imageVersionName}“.");

    var file = new FileInfo(filePath);

    if (!file.Exists)
      throw new FileNotFoundException($"Die Datei für Bild-Asset ID {imageAsset.ID}, Version „{imageVersionName}“, wurde nicht gefunden: „{file.FullName}“.", file.FullName);

    return file;
  }

  private static string ResolveDestinationFileName(string? destinationFileName, string fallbackFileName, string parameterName)
  {
    // A blank argument falls back to the source file name; otherwise surrounding whitespace and
    // double quotes are removed.
    var normalized = string.IsNullOrWhiteSpace(destinationFileName)
      ? fallbackFileName
      : destinationFileName.Trim().Trim('"');

    if (string.IsNullOrWhiteSpace(normalized))
      throw new ArgumentException("Ein Ziel-Dateiname muss angegeben werden.", parameterName);

    // The name must equal its own Path.GetFileName, so any directory part is refused. For example,
    // "sub/a.txt" reduces to "a.txt" and is rejected.
    if (!string.Equals(normalized, Path.GetFileName(normalized), StringComparison.Ordinal))
      throw new ArgumentException("Der Ziel-Dateiname darf keinen Pfad enthalten.", parameterName);

    if (normalized.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
      throw new ArgumentException($"Der Ziel-Dateiname „{normalized}“ enthält ungültige Zeichen.", parameterName);

    return normalized;
  }

  /// <summary>
  /// IDs of zero or less are rejected before the search. The lookup scans all image assets and
  /// returns the first with a matching ID, and a failed search throws InvalidOperationException.
  /// GetFileAsset below follows the same rules for file assets.
  /// </summary>
  private static WebImageAsset GetImageAsset(WebProject project, int assetId, string parameterName)
  {
    if (assetId <= 0)
      throw new ArgumentOutOfRangeException(parameterName, assetId, "Eine gültige Bild-Asset-ID muss größer als 0 sein.");

    return project.AssetManager.GetAllImageAssets().FirstOrDefault(asset => asset.ID == assetId)
      ?? throw new InvalidOperationException($"Das Bild-Asset mit ID {assetId} wurde nicht gefunden.");
  }

  private static WebFileAsset GetFileAsset(WebProject project, int assetId, string parameterName)
  {
    if (assetId <= 0)
      throw new ArgumentOutOfRangeException(parameterName, assetId, "Eine gültige Datei-Asset-ID muss größer als 0 sein.");

    return project.AssetManager.GetAllFileAssets().FirstOrDefault(asset => asset.ID == assetId)
      ?? throw new InvalidOperationException($"Das Datei-Asset mit ID {assetId} wurde nicht gefunden.");
  }
}
