/*
 * Edits and permanently deletes image and file assets of a project that OpenProject opens for
 * writing, and wraps each outcome in an AssetMutationResult. UpdateAsset sends both asset kinds
 * through UpdateAssetCore, which applies only the supplied values that differ from the current
 * ones and records each changed property name. That change list then decides whether the asset is
 * validated and stored, whether the agent-instructions warning is added and whether usage pages
 * are marked dirty. A real category change on a file asset goes to the import controller instead
 * of a plain store. DeleteAsset requires explicit confirmation, then snapshots the asset and flags
 * its usage pages before deleting it.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.IO;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    public AssetMutationResult UpdateAsset(
        string projectPath,
        string assetType,
        int assetId,
        string? name = null,
        string? objectId = null,
        string? description = null,
        int? categoryId = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.None, (project, resolvedProjectPath) =>
        {
            // ParseAssetType decides which strings are accepted; every parsed type other than
            // Image is handled as a file asset further down.
            var type = ParseAssetType(assetType);
            var changedFields = new List<string>();
            var warnings = new List<string>();

            if (type == AssetType.Image)
            {
                // The asset is looked up inside the writable project, so the changes below apply
                // to the instance that is later validated and stored.
                var image = GetImageAsset(project, assetId, nameof(assetId));
                UpdateAssetCore(project, image, name, objectId, description, categoryId, changedFields);
                // An empty change list skips validation and storing; for example, a call that only
                // passes the current description leaves the asset untouched and returns
                // changed=false with a null refresh.
                if (changedFields.Count > 0)
                {
                    image.Validate(true);
                    image.Store(CreateStoreInformation());
                }

                if (changedFields.Count > 0)
                {
                    AddProjectAgentInstructionsMutationWarning(project, warnings);
                }

                // Pages that use the image are flagged only after a real change, and the
                // preview-smoke flag is always requested for asset metadata edits.
                var refresh = changedFields.Count > 0
                    ? MarkAssetUsagePagesDirtyForAutomation(project, type, assetId, "Bild-Asset-Metadaten wurden per AutomationServer geändert.", warnings, requiresPreviewSmoke: true)
                    : null;
                return CreateAssetUpdateResult(project, resolvedProjectPath, ToAssetInfo(image), changedFields, warnings, refresh);
            }

            // This path serves every non-image type, so an unknown but parseable type is looked up
            // as a file asset and fails there if no such file asset exists.
            var file = GetFileAsset(project, assetId, nameof(assetId));
            // The old category must be read before UpdateAssetCore runs, because that call
            // replaces the asset's Category and the comparison below would otherwise always see
            // equal IDs.
            var oldCategoryId = file.CategoryID;
            UpdateAssetCore(project, file, name, objectId, description, categoryId, changedFields);
            // The move branch runs whenever the category ID actually changed, even if other fields
            // changed too; passing the current category ID falls through to the plain store
            // branch.
            if (categoryId.HasValue && oldCategoryId != file.CategoryID)
            {
                /* IMPORTANT: When the UI changes the category of a file asset,
                   the (potentially already existing) physical asset file has to
                   be physically moved to the media folder of the new project
                   folder. Otherwise e.g. a first change between root and a
                   new e.g. archiv folder would remain the original media file in the
                   project root folder.
                   
                   Therefore we must absolutely use the asset import controller to
                   move the physical file */

            WebFileAssetImportController.PerformFileOperation_MoveFromCurrentFolderToOtherFolder(
                    CreateStoreInformation(), file, file.Category);
            }
            else if (changedFields.Count > 0)
            {
                // Reached when only name, object ID or description changed, or when the requested
                // category matched the current one.
                file.Validate(true);
                file.Store(CreateStoreInformation());
            }

            if (changedFields.Count > 0)
            {
                AddProjectAgentInstructionsMutationWarning(project, warnings);
            }

            // The refresh info mirrors the image branch, so both asset kinds report dirty usage
            // pages in the same way.
            var fileRefresh = changedFields.Count > 0
                ? MarkAssetUsagePagesDirtyForAutomation(project, type, assetId, "Datei-Asset-Metadaten wurden per AutomationServer geändert.", warnings, requiresPreviewSmoke: true)
                : null;
            return CreateAssetUpdateResult(project, resolvedProjectPath, ToAssetInfo(file), changedFields, warnings, fileRefresh);
        });
    }

    public AssetMutationResult DeleteAsset(string projectPath, string assetType, int assetId, bool confirmPermanentDelete = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.None, (project, resolvedProjectPath) =>
        {
            // The confirmation check runs before the type is parsed or any asset is looked up, so
            // an unconfirmed call changes nothing in the project.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Asset-Löschung ist dauerhaft. Rufen Sie bei Bedarf zuerst zp_asset_usages_get auf und setzen Sie confirmPermanentDelete=true, wenn das Asset wirklich gelöscht werden soll.");
            }

            var type = ParseAssetType(assetType);
            // This warning is always part of the result, because the delete itself never checks
            // for usages and never refuses because of them.
            var warnings = new List<string>() { "Verwendungen werden von zp_asset_delete nicht automatisch blockierend geprüft; nutzen Sie vor Bedarf zp_asset_usages_get." };

            // The asset info is captured before deletion so the result can still describe the
            // removed asset; the lookup also fails early for an unknown ID.
            var deletedAsset = type == AssetType.Image
                ? ToAssetInfo(GetImageAsset(project, assetId, nameof(assetId)))
                : ToAssetInfo(GetFileAsset(project, assetId, nameof(assetId)));
            AddProjectAgentInstructionsMutationWarning(project, warnings);
            // Usage pages are marked dirty while the asset still exists in the project, before
            // Delete runs.
            var deletedRefresh = MarkAssetUsagePagesDirtyForAutomation(project, type, assetId, "Asset wurde per AutomationServer gelöscht.", warnings, requiresPreviewSmoke: true);

            // Deletion is permanent in this deliberately narrow protocol.
            if (type == AssetType.Image)
            {
                // The asset is fetched again here rather than reusing the earlier lookup, whose
                // object was only turned into an info record.
                GetImageAsset(project, assetId, nameof(assetId)).Delete(CreateStoreInformation());
            }
            else
            {
                GetFileAsset(project, assetId, nameof(assetId)).Delete(CreateStoreInformation());
            }

            // The result carries the deleted asset in its last slot and null for the updated-asset
            // slot, the reverse of CreateAssetUpdateResult.
            return new AssetMutationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_asset_delete",
                    "The requested asset was deleted from the project and its physical project media file(s) were removed.",
                    new[] { "Call zp_assets_list to refresh the asset inventory.", "Call zp_project_info if you only need updated counts." },
                    new[] { "zp_assets_list", "zp_asset_usages_get", "zp_project_info", "zp_usage_guide" },
                    new[] { "Deletion is permanent in this automation layer, does not move the asset into the UI recycler, and does not automatically block on usage references." },
                    false),
                new AutomationMutationInfo("delete_asset", true, new[] { "Asset", "File" }, warnings, deletedRefresh),
                BuildProjectInfo(project, resolvedProjectPath),
                null,
                deletedAsset);
        });
    }

    /// <summary>
    /// Turns a caller-supplied path into a FileInfo and fails fast: null, empty or whitespace input
    /// throws ArgumentException, and a missing file throws FileNotFoundException that names the
    /// full path.
    /// </summary>
    private static FileInfo ResolveExistingFile(string filePath, string parameterName)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            throw new ArgumentException("Ein Dateipfad muss angegeben werden.", parameterName);
        }

        // Trimming removes surrounding blanks before the path is used; a relative path is resolved
        // against the process's current directory by FileInfo.
        var file = new FileInfo(filePath.Trim());
        if (!file.Exists)
        {
            throw new FileNotFoundException($"Die Datei „{file.FullName}“ wurde nicht gefunden.", file.FullName);
        }

        return file;
    }



    /// <summary>
    /// Applies each non-null argument to the asset, where null means keep the current value, and
    /// appends the property name to changedFields only when the stored value really differs.
    /// </summary>
    private static void UpdateAssetCore(
        WebProject project,
        WebAsset asset,
        string? name,
        string? objectId,
        string? description,
        int? categoryId,
        ICollection<string> changedFields)
    {
        if (name is not null)
        {
            // Name and object ID pass through NormalizeRequired, so a supplied but unusable value
            // throws instead of being ignored.
            var normalized = NormalizeRequired(name, nameof(name));
            if (asset.Name != normalized)
            {
                asset.Name = normalized;
                changedFields.Add(nameof(WebAsset.Name));
            }
        }

        if (objectId is not null)
        {
            var normalized = NormalizeRequired(objectId, nameof(objectId));
            // The asset manager may adjust the requested object ID, and the asset's own ID is
            // passed along; the comparison uses the adjusted value, so a request that resolves to
            // the current ID records no change.
            var validObjectId = project.AssetManager.MakeValidAssetObjectID(normalized, asset.ID);
            if (asset.ObjectID != validObjectId)
            {
                asset.ObjectID = validObjectId;
                changedFields.Add(nameof(WebAsset.ObjectID));
            }
        }

        if (description is not null)
        {
            // Description is not normalized, so an empty string replaces a non-empty description
            // and counts as a change.
            if (asset.Description != description)
            {
                asset.Description = description;
                changedFields.Add(nameof(WebAsset.Description));
            }
        }

        if (categoryId.HasValue)
        {
            // The category lookup receives the asset's type, and the whole category object is
            // assigned while the change is recorded under CategoryID.
            var category = GetAssetCategory(project, categoryId.Value, asset.Type, nameof(categoryId));
            if (asset.CategoryID != category.ID)
            {
                asset.Category = category;
                changedFields.Add(nameof(WebAsset.CategoryID));
            }
        }
    }


    /// <summary>
    /// Builds the update result shared by both asset kinds; the mutation counts as changed exactly
    /// when changedFields is non-empty, and the refresh info is passed through unchanged, null when
    /// nothing changed.
    /// </summary>
    private static AssetMutationResult CreateAssetUpdateResult(
        WebProject project,
        string resolvedProjectPath,
        AssetInfo asset,
        IReadOnlyList<string> changedFields,
        IReadOnlyList<string> warnings,
        AutomationMutationRefreshInfo? refresh)
    {
        return new AssetMutationResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_asset_update",
                "The requested asset metadata was updated. For file assets, changing category moves the source file to the new project media folder.",
                new[]
                {
                    "Call zp_assets_list to refresh the asset inventory.",
                    "Call zp_asset_usages_get when changed metadata should be reviewed against usage context.",
                    "Call zp_asset_export first when a local copy of the current file should be retained.",
                    "Call zp_asset_categories_list if category structure was involved.",
                },
                new[] { "zp_assets_list", "zp_asset_usages_get", "zp_asset_export", "zp_asset_categories_list", "zp_asset_delete", "zp_usage_guide" },
                new[] { "This tool edits metadata and category assignment only; it does not replace the physical file content." },
                false),
            new AutomationMutationInfo("update_asset", changedFields.Count > 0, changedFields, warnings, refresh),
            BuildProjectInfo(project, resolvedProjectPath),
            asset,
            null);
    }
}
