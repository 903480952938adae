/*
 * Implements three operations that change a project's assets: importing a new image asset,
 * importing a new file asset, and replacing the physical file behind an existing asset. Each one
 * runs as a callback passed to OpenProject in read-write mode. The callback resolves the source
 * file and the target category or asset, hands the file to the runtime import controller, and
 * stores the asset. It then builds an AssetMutationResult from discovery metadata, mutation info
 * with any agent-instruction warnings, project info and the asset summary. Imports attach an
 * inventory-refresh hint. A replacement instead marks the pages that use the asset as dirty,
 * because existing references now show different content.
 */
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.Basic;
using Zeta.VoyagerLibrary.Core.Text;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
  /// <summary>
  /// The category is chosen by ResolveImageCategory from either categoryId or categoryName. When
  /// name or suggestedFileName is null or whitespace, a value derived from the file is used in its
  /// place.
  /// </summary>
  public AssetMutationResult ImportImageAsset(string projectPath, string sourceFilePath, int? categoryId = null, string? categoryName = null, string? name = null, string? suggestedFileName = null, int? maxWidth = null, int? maxHeight = null)
  {
    return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
      {
        // The same store information instance is passed to category resolution, the import and the
        // final Store call.
        var storeInformation = CreateStoreInformation();
        var sourceFile = ResolveExistingFile(sourceFilePath, nameof(sourceFilePath));
        var category = ResolveImageCategory(project, categoryId, categoryName, storeInformation);

        // Without maxWidth, the width falls back to the project's maximum original width with
        // SetMaxWidth false. Without maxHeight, the height falls back to int.MaxValue with
        // SetMaxHeight false. For example, maxWidth null and maxHeight 800 gives MaxWidth from the
        // project settings (SetMaxWidth false) and MaxHeight 800 (SetMaxHeight true).
        var importFormat = new WebImageImportFormat
        {
          DstType = ImageImportDestinationFormat.Web,
          MaxWidth = maxWidth ?? project.SettingsImages.MaxOriginalImageWidth,
          MaxHeight = maxHeight ?? int.MaxValue,
          SetMaxWidth = maxWidth.HasValue,
          SetMaxHeight = maxHeight.HasValue
        };

        // The new asset goes after the category's highest order position, so a highest value of 7
        // gives 8. It also takes the project's default compression.
        var imageAsset =
          new WebImageAsset(project)
          {
            CategoryID = category.ID,
            OrderPosition = category.HighestAssetOrderPosition + 1,
            Compression = project.SettingsImages.DefaultCompression
          };

        // The file name handed to the import is suggestedFileName when it has non-whitespace text,
        // otherwise the source file's own name.
        WebImageAssetImportController.SafeImport(storeInformation, imageAsset, sourceFile, string.IsNullOrWhiteSpace(suggestedFileName) ? sourceFile.Name : suggestedFileName, importFormat);
        // The name is assigned only after the import so the fallback can read the asset's visual
        // output file name; for example, "photo.jpg" becomes "photo". An explicit name is trimmed.
        imageAsset.Name = string.IsNullOrWhiteSpace(name) ? Path.GetFileNameWithoutExtension(imageAsset.GetVisualOutputFileName()) : name.Trim();
        // The object ID is built from the final name and the asset ID, so it must follow the name
        // assignment above.
        imageAsset.ObjectID = project.AssetManager.MakeValidAssetObjectID(imageAsset.Name, imageAsset.ID);
        imageAsset.Validate();
        imageAsset.Store(storeInformation);

        // The same list is handed to both the refresh info and the mutation info, so both report
        // the same warnings.
        var projectAgentInstructionsMutationWarnings = new List<string>();
        AddProjectAgentInstructionsMutationWarning(project, projectAgentInstructionsMutationWarnings);

        // The German note says the inventory should be reread and that a build is needed only once
        // a page, widget, layout or shop text references the asset.
        var mutation = CreateAssetInventoryRefreshInfo(
          project,
          projectAgentInstructionsMutationWarnings,
          "Ein Bild-Asset wurde importiert und die Asset-Inventarliste sollte neu gelesen werden. Ein Build ist erst nötig, wenn das Asset auf einer Seite, in einem Widget, Layout oder Shop-Text referenziert wird.");

        return new AssetMutationResult(
          AutomationServerDiscovery.CreateMetadata(
            "zp_image_asset_import",
            "A source image file was imported into the project media folder and registered as an image asset.",
            ["Call zp_assets_list to refresh the asset inventory.", "Use the returned asset.objectId in later article field-value tooling when available."],
            ["zp_assets_list", "zp_asset_categories_list", "zp_asset_update", "zp_asset_delete", "zp_usage_guide"],
            ["The source file must be readable by the AutomationServer process. Import may scale very large images according to project image settings and optional maxWidth/maxHeight."]),
          new AutomationMutationInfo("import_image_asset", true, ["Asset", "File"], projectAgentInstructionsMutationWarnings, mutation),
          BuildProjectInfo(project, resolvedProjectPath),
          ToAssetInfo(imageAsset),
          null);
      });
  }

  /// <summary>
  /// The category is resolved by ResolveFileCategory from either categoryId or categoryPath. Name
  /// and output file name are applied only when they are given.
  /// </summary>
  public AssetMutationResult ImportFileAsset(string projectPath, string sourceFilePath, int? categoryId = null, string? categoryPath = null, string? name = null, string? visualOutputFileName = null)
  {
    return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
      {
        var sourceFile = ResolveExistingFile(sourceFilePath, nameof(sourceFilePath));
        // Unlike the image import, separate store information objects are created here and for the
        // Store call further down.
        var category = ResolveFileCategory(project, categoryId, categoryPath, CreateStoreInformation());
        var fileAsset = new WebFileAsset(project);

        // The import receives the resolved category directly. Whatever name and object ID it
        // leaves on the asset stay in place unless a name is passed.
        WebFileAssetImportController.PerformFileOperation_Import(fileAsset, sourceFile, category);

        // The object ID is regenerated only together with a new name, so an unchanged name keeps
        // the object ID produced by the import.
        if (!string.IsNullOrWhiteSpace(name))
        {
          fileAsset.Name = name.Trim();
          fileAsset.ObjectID = project.AssetManager.MakeValidAssetObjectID(fileAsset.Name, fileAsset.ID);
        }

        // The trimmed request goes through LookupUniqueDestinationFileName rather than being
        // assigned directly, so the stored output name can differ from what was requested.
        if (!string.IsNullOrWhiteSpace(visualOutputFileName))
          fileAsset.VisualOutputFileName = new WebFileAssetController(fileAsset).LookupUniqueDestinationFileName(visualOutputFileName.Trim());

        fileAsset.Store(CreateStoreInformation());

        var projectAgentInstructionsMutationWarnings = new List<string>();
        AddProjectAgentInstructionsMutationWarning(project, projectAgentInstructionsMutationWarnings);

        var mutation = CreateAssetInventoryRefreshInfo(
          project,
          projectAgentInstructionsMutationWarnings,
          "Ein Datei-Asset wurde importiert und die Asset-Inventarliste sollte neu gelesen werden. Ein Build ist erst nötig, wenn das Asset auf einer Seite, in einem Widget, Layout oder Shop-Text referenziert wird.");

        return new AssetMutationResult(
          AutomationServerDiscovery.CreateMetadata(
            "zp_file_asset_import",
            "A source file was copied into the project media/files folder and registered as a file asset.",
            ["Call zp_assets_list to refresh the asset inventory.", "Use categoryPath for nested file-folder imports when categoryId is not known."],
            ["zp_assets_list", "zp_asset_categories_list", "zp_asset_update", "zp_asset_delete", "zp_usage_guide"],
            ["The source file must be readable by the AutomationServer process. File category folders are created when categoryPath is supplied."]),
          new AutomationMutationInfo("import_file_asset", true, ["Asset", "File"], projectAgentInstructionsMutationWarnings, mutation),
          BuildProjectInfo(project, resolvedProjectPath),
          ToAssetInfo(fileAsset),
          null);
      });
  }
  /// <summary>
  /// The source file is resolved before the project is opened, so a missing source fails without
  /// touching the project.
  /// </summary>
  public AssetMutationResult ReplaceAssetFile(string projectPath, string assetType, int assetId, string sourceFilePath)
  {
    var sourceFile = ResolveExistingFile(sourceFilePath, nameof(sourceFilePath));

    return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
      {
        // Any parsed type other than Image takes the file branch below.
        var type = ParseAssetType(assetType);
        var storeInformation = CreateStoreInformation();
        var mutationWarnings = new List<string>();

        AssetInfo assetInfo;

        if (type == AssetType.Image)
        {
          var imageAsset = GetImageAsset(project, assetId, nameof(assetId));

          // Empty assets are refused here, and the message points to creating a new asset instead.
          // The same rule applies to file assets in the other branch.
          if (imageAsset.IsEmpty)
            throw new InvalidOperationException("Leere Bild-Assets können nicht ersetzt werden. Nutzen Sie zp_image_asset_import, um ein neues Bild-Asset anzulegen.");

          // ReImport works on the existing asset object, so its ID and object ID stay the same.
          // Validation and Store follow it, in the same order as in the import methods.
          WebImageAssetImportController.ReImport(storeInformation, imageAsset, sourceFile);
          imageAsset.Validate();
          imageAsset.Store(storeInformation);
          assetInfo = ToAssetInfo(imageAsset);
        }
        else
        {
          var fileAsset = GetFileAsset(project, assetId, nameof(assetId));

          if (fileAsset.IsEmpty)
            throw new InvalidOperationException("Leere Datei-Assets können nicht ersetzt werden. Nutzen Sie zp_file_asset_import, um ein neues Datei-Asset anzulegen.");

          WebFileAssetImportController.PerformFileOperation_ReImport(fileAsset, sourceFile);
          fileAsset.Validate();
          fileAsset.Store(storeInformation);
          assetInfo = ToAssetInfo(fileAsset);
        }

        AddProjectAgentInstructionsMutationWarning(project, mutationWarnings);

        // Pages that use the asset are marked dirty by the original assetId, because the replaced
        // file changes what those pages render.
        var mutation = MarkAssetUsagePagesDirtyForAutomation(
          project,
          type,
          assetId,
          "Asset-Datei wurde per AutomationServer ersetzt.",
          mutationWarnings,
          true);

        return new AssetMutationResult(
          AutomationServerDiscovery.CreateMetadata(
            "zp_asset_file_replace",
            "The physical source file of an existing image or file asset was replaced while preserving the asset row and object ID.",
            ["Call zp_assets_list to refresh filenames and file sizes.", "Call zp_asset_export first if the previous project media file should be retained outside the project."],
            ["zp_assets_list", "zp_asset_usages_get", "zp_asset_export", "zp_asset_update", "zp_usage_guide"],
            ["The asset ID and object ID are preserved so existing references continue to point to this asset.", "For images, the existing asset import settings are reused; the runtime may update stored filenames when the replacement extension changes.", "For files, the runtime may update the public output filename when the replacement extension changes."]),
          new AutomationMutationInfo("replace_asset_file", true, ["File"], mutationWarnings, mutation),
          BuildProjectInfo(project, resolvedProjectPath),
          assetInfo,
          null);
      });
  }
}
