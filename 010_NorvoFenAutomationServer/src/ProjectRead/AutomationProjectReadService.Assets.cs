/*
 * Deletes asset categories, lists every image and file asset, and reports where one asset is used,
 * each inside OpenProject: writable for deletion, read-only for the two queries. Every public
 * method returns a result that bundles discovery metadata, project info and its payload. The
 * private helpers look up categories by id, checking that the id is positive and, when asked, that
 * the asset type matches. They also find or create categories by name or by a slash-separated
 * path, reject sibling name clashes, walk parent chains and build category info records. Category
 * deletion recurses depth-first through children before removing the category itself.
 */
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead
{
    /// <summary>
    /// Asset methods for <see cref="ProjectReadService"/>.
    /// </summary>
    public sealed partial class ProjectReadService
    {
        /// <summary>
        /// Deletes an asset category.
        /// </summary>
        /// <param name="projectPath">Path to a project file.</param>
        /// <param name="categoryId">Asset category id.</param>
        /// <param name="confirmPermanentDelete">Must be true because category deletion is irreversible.</param>
        /// <param name="deleteAssets">True to also delete assets contained by the category.</param>
        /// <param name="deleteChildren">True to recursively delete child categories.</param>
        /// <returns>The deletion result.</returns>
        public AssetCategoryMutationResult DeleteAssetCategory(
            string projectPath,
            int categoryId,
            bool confirmPermanentDelete = false,
            bool deleteAssets = false,
            bool deleteChildren = false)
        {
            // The project is opened writable because the callback deletes categories and assets.
            // The confirmation and every other check run inside the callback, after the project
            // has been loaded.
            return OpenProject(projectPath, ReadOnlyMode.No, (project, resolvedProjectPath) =>
            {
                // This guard runs before the category lookup and before any deletion, so a missing
                // confirmation throws without changing anything.
                if (!confirmPermanentDelete)
                {
                    throw new InvalidOperationException("Kategorie-Löschung ist dauerhaft. Setzen Sie confirmPermanentDelete=true, wenn die Kategorie wirklich gelöscht werden soll.");
                }

                var category = GetAssetCategory(project, categoryId, nameof(categoryId));
                // The snapshot is taken before deletion, so the returned info describes the
                // category as it was, including its child count and asset count.
                var deletedCategory = ToAssetCategoryInfo(category);
                // One shared list collects a warning for each category whose assets were removed,
                // plus any agent-instructions notice. The same list is handed to both the refresh
                // info and the mutation info.
                var warnings = new List<string>();

                // Child categories and assets are only deleted when the matching flag is set.
                // Otherwise the helper throws when the category has children or holds assets.
                DeleteAssetCategoryInternal(category, deleteAssets, deleteChildren, warnings);
                AddProjectAgentInstructionsMutationWarning(project, warnings);

                var refresh = CreateAssetInventoryRefreshInfo(
                    project,
                    warnings,
                    "Eine Asset-Kategorie wurde gelöscht und die Kategorie-/Asset-Inventarliste sollte neu gelesen werden. Ein Build ist erst nötig, wenn gelöschte oder verschobene Assets in Seiten, Widgets, Layout oder Shop-Texten referenziert waren.",
                    null);

                // The mutation info records the operation name, a true flag, AssetCategory as the
                // affected kind and the shared warnings list. The category snapshot taken before
                // deletion becomes the last argument.
                return new AssetCategoryMutationResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_asset_category_delete",
                        "The requested asset category was deleted. The deleted category is returned for audit context.",
                        new[]
                        {
                            "Call zp_asset_categories_list to refresh category structure.",
                            "Call zp_assets_list if assets were deleted together with the category.",
                        },
                        new[]
                        {
                            "zp_asset_categories_list",
                            "zp_assets_list",
                            "zp_project_info",
                            "zp_usage_guide",
                        },
                        new[]
                        {
                            "Deletion is permanent in this automation layer and does not move assets or categories into the UI recycler.",
                        },
                        false),
                    new AutomationMutationInfo(
                        "delete_asset_category",
                        true,
                        new[] { "AssetCategory" },
                        warnings,
                        refresh),
                    BuildProjectInfo(project, resolvedProjectPath),
                    null,
                    deletedCategory);
            });
        }

        /// <summary>
        /// A non-positive id fails with ArgumentOutOfRangeException, naming the caller's parameter.
        /// A positive id with no match fails with InvalidOperationException instead. For example, 0
        /// gives the first error and an unknown 42 gives the second.
        /// </summary>
        private static WebAssetCategory GetAssetCategory(
            WebProject project,
            int categoryId,
            string parameterName)
        {
            if (categoryId <= 0)
            {
                throw new ArgumentOutOfRangeException(parameterName, categoryId, "Eine gültige Asset-Kategorie-ID muss größer als 0 sein.");
            }

            return project.AssetManager.GetAssetCategoryByID(categoryId)
                ?? throw new InvalidOperationException($"Die Asset-Kategorie mit ID {categoryId} wurde nicht gefunden.");
        }

        /// <summary>
        /// Adds a type check on top of the id lookup. An image category requested where File is
        /// expected throws, and the message names both type names.
        /// </summary>
        private static WebAssetCategory GetAssetCategory(
            WebProject project,
            int categoryId,
            AssetType assetType,
            string parameterName)
        {
            var category = GetAssetCategory(project, categoryId, parameterName);

            if (category.Type != assetType)
            {
                throw new InvalidOperationException($"Die Asset-Kategorie mit ID {categoryId} hat den Typ „{ToAssetTypeName(category.Type)}“, erwartet wurde „{ToAssetTypeName(assetType)}“.");
            }

            return category;
        }

        /// <summary>
        /// A null, zero or negative parent id means "place at root" and returns null, unlike
        /// GetAssetCategory, which rejects such ids. Only a positive id is resolved, and it must
        /// name a category of the same type.
        /// </summary>
        private static WebAssetCategory? ResolveAssetCategoryParent(
            WebProject project,
            AssetType assetType,
            int? parentCategoryId)
        {
            if (parentCategoryId is null || parentCategoryId.Value <= 0)
            {
                return null;
            }

            // Image categories with a positive parent id are refused, because images only allow
            // root-level categories.
            if (assetType == AssetType.Image)
            {
                throw new InvalidOperationException("Bild-Kategorien sind Alben auf Root-Ebene und unterstützen keinen parentCategoryId.");
            }

            return GetAssetCategory(project, parentCategoryId.Value, assetType, nameof(parentCategoryId));
        }

        /// <summary>
        /// The parentId is 0 for a root category. The name check is run against the siblings under
        /// that parent first, and the new category is validated before it is stored.
        /// </summary>
        private static WebAssetCategory CreateAssetCategoryInternal(
            WebProject project,
            AssetType assetType,
            string name,
            WebAssetCategory? parent)
        {
            var parentId = parent?.ID ?? 0;
            // Passing 0 as the ignore id excludes no existing category, because every looked-up
            // category id is required to be greater than 0.
            EnsureAssetCategoryNameAvailable(project, assetType, name, parentId, 0);

            var category = new WebAssetCategory(project)
            {
                Type = assetType,
                UIName = name,
                ParentID = parentId,
            };

            category.Validate(true);
            // A fresh StoreInformation is created here, rather than taking one from the caller.
            category.Store(CreateStoreInformation());

            return category;
        }

        /// <summary>
        /// The category is chosen in priority order. A positive id must name an image category.
        /// Otherwise a non-blank name is trimmed and looked up among image categories, and a root
        /// category with that name is created if none exists. With neither, the auto-imported image
        /// category from the asset manager is used.
        /// </summary>
        private static WebAssetCategory ResolveImageCategory(
            WebProject project,
            int? categoryId,
            string? categoryName,
            StoreInformation storeInformation)
        {
            if (categoryId is not null && categoryId.Value > 0)
            {
                return GetAssetCategory(project, categoryId.Value, AssetType.Image, nameof(categoryId));
            }

            if (!string.IsNullOrWhiteSpace(categoryName))
            {
                // For example, " Logos " becomes "Logos" for both the lookup and any newly created
                // category.
                var normalizedName = categoryName.Trim();

                return project.AssetManager.GetAssetCategoryByName(normalizedName, AssetType.Image)
                    ?? CreateAssetCategoryInternal(project, AssetType.Image, normalizedName, null);
            }

            return project.AssetManager.GetImageAssetAutoImportedCategory(storeInformation);
        }

        /// <summary>
        /// The category is chosen in priority order: a positive id must name a file category;
        /// otherwise a non-blank path is found or created segment by segment. With neither, the
        /// first root file category is used, and a root category "Dateien" is created only when no
        /// root file category exists.
        /// </summary>
        private static WebAssetCategory ResolveFileCategory(
            WebProject project,
            int? categoryId,
            string? categoryPath,
            StoreInformation storeInformation)
        {
            if (categoryId is not null && categoryId.Value > 0)
            {
                return GetAssetCategory(project, categoryId.Value, AssetType.File, nameof(categoryId));
            }

            if (!string.IsNullOrWhiteSpace(categoryPath))
            {
                // Categories created along the path use the caller's storeInformation. The
                // "Dateien" fallback uses CreateStoreInformation instead.
                return EnsureFileCategoryPath(project, categoryPath, storeInformation);
            }

            return project.AssetManager.GetRootAssetCategories(AssetType.File).FirstOrDefault()
                ?? CreateAssetCategoryInternal(project, AssetType.File, "Dateien", null);
        }

        /// <summary>
        /// Walks the path from the file root downward. At each level it reuses a child whose Name,
        /// UIName or UINameIntelligent matches the segment case-insensitively, and creates one
        /// otherwise. For example, "Docs/Manuals" finds or creates root "Docs", then finds or
        /// creates "Manuals" under it.
        /// </summary>
        private static WebAssetCategory EnsureFileCategoryPath(
            WebProject project,
            string categoryPath,
            StoreInformation storeInformation)
        {
            WebAssetCategory? currentCategory = null;
            var segments = SplitCategoryPath(categoryPath);

            foreach (var segment in segments)
            {
                var childCollection = currentCategory is null
                    ? project.AssetManager.GetRootAssetCategories(AssetType.File)
                    : currentCategory.ChildCategories;

                // When several siblings match a segment, the first one in enumeration order is
                // taken.
                var next = childCollection.FirstOrDefault(category =>
                    category.Name.EqualsNoCase(segment)
                    || category.UIName.EqualsNoCase(segment)
                    || category.UINameIntelligent.EqualsNoCase(segment));

                if (next is null)
                {
                    // A new segment's ParentID is the ID of the category reached for the previous
                    // segment, or 0 for the first segment.
                    next = new WebAssetCategory(project)
                    {
                        Type = AssetType.File,
                        UIName = segment,
                        ParentID = currentCategory?.ID ?? 0,
                    };

                    next.Validate(true);
                    // Each new category is validated and stored before the loop moves on to the
                    // next segment, which then uses it as its parent.
                    next.Store(storeInformation);
                }

                currentCategory = next;
            }

            // The null case only happens when there are no segments, and SplitCategoryPath already
            // throws for that.
            return currentCategory ?? throw new ArgumentException("categoryPath muss mindestens ein nicht-leeres Segment enthalten.", nameof(categoryPath));
        }

        private static IReadOnlyList<string> SplitCategoryPath(string categoryPath)
        {
            // Both '/' and '\' act as separators. With trimming and empty removal combined,
            // whitespace-only pieces are dropped too. For example, "Docs / Manuals\\Old//" yields
            // ["Docs", "Manuals", "Old"].
            var segments = NormalizeRequired(categoryPath, nameof(categoryPath))
                .Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Where(segment => !string.IsNullOrWhiteSpace(segment))
                .ToArray();

            // A path made only of separators or spaces, such as "/ /", leaves no segments and is
            // rejected here.
            if (segments.Length == 0)
            {
                throw new ArgumentException("categoryPath muss mindestens ein nicht-leeres Segment enthalten.", nameof(categoryPath));
            }

            return segments;
        }

        /// <summary>
        /// The siblings are the children of a positive parent, which must exist and have the same
        /// type, or else the root categories of that type. A clash is any sibling other than
        /// ignoreCategoryId whose Name, UIName or UINameIntelligent equals the name, ignoring case.
        /// ignoreCategoryId lets a category skip itself; passing 0 skips none.
        /// </summary>
        private static void EnsureAssetCategoryNameAvailable(
            WebProject project,
            AssetType assetType,
            string name,
            int parentId,
            int ignoreCategoryId)
        {
            var normalized = NormalizeRequired(name ?? string.Empty, nameof(name));
            var siblings = parentId > 0
                ? GetAssetCategory(project, parentId, assetType, nameof(parentId)).ChildCategories
                : project.AssetManager.GetRootAssetCategories(assetType);

            var exists = siblings.Any(category =>
                category.ID != ignoreCategoryId
                && (category.Name.EqualsNoCase(normalized)
                    || category.UIName.EqualsNoCase(normalized)
                    || category.UINameIntelligent.EqualsNoCase(normalized)));

            if (exists)
            {
                throw new InvalidOperationException($"Eine Asset-Kategorie mit dem Namen „{normalized}“ existiert dort bereits.");
            }
        }

        /// <summary>
        /// Climbs the ParentID chain and returns true as soon as an ancestor's id equals
        /// possibleParent.ID. A category is not its own descendant. For example, with C under B and
        /// B under A: checking C against A compares B, moves to B, then matches A.
        /// </summary>
        private static bool IsAssetCategoryDescendantOf(
            WebAssetCategory possibleDescendant,
            WebAssetCategory possibleParent)
        {
            var current = possibleDescendant;

            while (current.ParentID > 0)
            {
                if (current.ParentID == possibleParent.ID)
                {
                    return true;
                }

                var parent = current.Parent;

                // A positive ParentID whose Parent object cannot be resolved ends the walk with
                // false.
                if (parent is null)
                {
                    return false;
                }

                current = parent;
            }

            return false;
        }

        /// <summary>
        /// Returns null when the category has no project or the media folder is missing. A
        /// non-blank relative folder is combined onto the media folder path. Otherwise the media
        /// folder itself is returned.
        /// </summary>
        private static string? ResolveFileCategorySourceFolderAbsolute(
            WebAssetCategory category,
            string? sourceFolderRelative)
        {
            var mediaFilesFolder = category.WebProject?.SettingsGeneral.MediaFilesFolder?.FullName;

            if (string.IsNullOrWhiteSpace(mediaFilesFolder))
            {
                return null;
            }

            if (!string.IsNullOrWhiteSpace(sourceFolderRelative))
            {
                return ZspPathHelper.Combine(mediaFilesFolder, sourceFolderRelative);
            }

            return mediaFilesFolder;
        }

        /// <summary>
        /// Counts the direct children and the category's assets, then throws if either is non-zero
        /// without its flag. Children are deleted first, depth-first, with the same flags and
        /// warnings list, then the assets if requested, then the category itself.
        /// </summary>
        private static void DeleteAssetCategoryInternal(
            WebAssetCategory category,
            bool deleteAssets,
            bool deleteChildren,
            ICollection<string> warnings)
        {
            // The child list is copied so the loop works on a fixed list while those children are
            // deleted.
            var children = category.ChildCategories.ToList();
            // Images are counted through the category itself, while file assets are looked up by
            // category id through the project's asset manager.
            var assetCount = category.Type == AssetType.Image
                ? category.CountImages()
                : category.WebProject.AssetManager.GetFileAssetsByCategory(category.ID).Count;

            if (children.Count > 0 && !deleteChildren)
            {
                throw new InvalidOperationException($"Die Asset-Kategorie mit ID {category.ID} hat {children.Count} Unterkategorie(n). Setzen Sie deleteChildren=true, wenn diese rekursiv mit gelöscht werden sollen.");
            }

            if (assetCount > 0 && !deleteAssets)
            {
                throw new InvalidOperationException($"Die Asset-Kategorie mit ID {category.ID} enthält {assetCount} Asset(s). Setzen Sie deleteAssets=true, wenn diese mit gelöscht werden sollen.");
            }

            foreach (var child in children)
            {
                DeleteAssetCategoryInternal(child, deleteAssets, deleteChildren, warnings);
            }

            if (deleteAssets)
            {
                if (category.Type == AssetType.Image)
                {
                    // The assets are copied to a list before the loop starts deleting them, and
                    // each delete gets its own fresh StoreInformation.
                    foreach (var image in category.GetImages().ToList())
                    {
                        image.Delete(CreateStoreInformation());
                    }
                }
                else
                {
                    foreach (var file in category.WebProject.AssetManager.GetFileAssetsByCategory(category.ID).ToList())
                    {
                        file.Delete(CreateStoreInformation());
                    }
                }

                // The count was taken before deletion, and a warning is added only when it was
                // positive. For example, 3 deleted files add "3 Asset(s) aus Kategorie …".
                if (assetCount > 0)
                {
                    warnings.Add($"{assetCount} Asset(s) aus Kategorie {category.ID} wurden dauerhaft gelöscht; Verwendungen wurden nicht geprüft.");
                }
            }

            category.Delete(CreateStoreInformation());
        }

        /// <summary>
        /// The source folder fields are filled only for file categories and are null for image
        /// categories. The asset count is computed the same way as in DeleteAssetCategoryInternal.
        /// </summary>
        private static AssetCategoryInfo ToAssetCategoryInfo(WebAssetCategory category)
        {
            var assetCount = category.Type == AssetType.Image
                ? category.CountImages()
                : category.WebProject.AssetManager.GetFileAssetsByCategory(category.ID).Count;
            var configuredSourceFolderRelative = category.Type == AssetType.File
                ? category.SourceFolderRelative
                : null;

            return new AssetCategoryInfo(
                ToAssetTypeName(category.Type),
                category.ID,
                category.ParentID,
                category.ObjectID,
                category.Name,
                category.UIName,
                category.UINameIntelligent,
                configuredSourceFolderRelative,
                category.Type == AssetType.File
                    ? ResolveFileCategorySourceFolderAbsolute(category, configuredSourceFolderRelative)
                    : null,
                category.ChildCategories.Count(),
                assetCount);
        }

        /// <summary>
        /// Lists image and file assets.
        /// </summary>
        /// <param name="projectPath">Path to a project file.</param>
        /// <returns>The asset list.</returns>
        public AssetsListResult ListAssets(string projectPath)
        {
            // Read-only access. Each asset sequence is materialised once, so its count and its
            // projected rows come from the same list.
            return OpenProject(projectPath, ReadOnlyMode.Yes, (project, resolvedProjectPath) =>
            {
                var assets = new List<AssetInfo>();
                var images = project.AssetManager.GetAllImageAssets().ToList();
                var files = project.AssetManager.GetAllFileAssets().ToList();

                // Images are added before files, so the total equals the image count plus the file
                // count.
                assets.AddRange(images.Select(ToAssetInfo));
                assets.AddRange(files.Select(ToAssetInfo));

                return new AssetsListResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_assets_list",
                        "Use this result as a project-level inventory of image and file assets.",
                        new[]
                        {
                            "Use type, categoryName, sourceFileName, visualOutputFileName, and sizeInBytes to reason about media/file availability.",
                            "Call zp_asset_usages_get for one concrete asset before risky updates or deletes.",
                            "Call zp_asset_categories_list when you need category IDs before importing or moving assets.",
                        },
                        new[]
                        {
                            "zp_asset_usages_get",
                            "zp_asset_export",
                            "zp_asset_categories_list",
                            "zp_image_asset_import",
                            "zp_file_asset_import",
                            "zp_asset_update",
                            "zp_asset_delete",
                            "zp_project_info",
                            "zp_pages_list",
                            "zp_usage_guide",
                        },
                        new[]
                        {
                            "The tool lists assets but does not resolve where each asset is used; use zp_asset_usages_get for that.",
                        },
                        true),
                    BuildProjectInfo(project, resolvedProjectPath),
                    assets.Count,
                    images.Count,
                    files.Count,
                    assets);
            });
        }

        /// <summary>
        /// Lists usages of an image or file asset.
        /// </summary>
        /// <param name="projectPath">Path to a project file.</param>
        /// <param name="assetType">"image" or "file".</param>
        /// <param name="assetId">Asset id.</param>
        /// <param name="maxUsages">Maximum number of returned usage rows.</param>
        /// <returns>The asset usage list.</returns>
        public AssetUsagesResult GetAssetUsages(
            string projectPath,
            string assetType,
            int assetId,
            int maxUsages = 200)
        {
            // Checked before the project is opened, so an invalid limit such as 0 fails without
            // loading anything.
            if (maxUsages < 1)
            {
                throw new ArgumentOutOfRangeException(nameof(maxUsages), maxUsages, "maxUsages muss größer als 0 sein.");
            }

            return OpenProject(projectPath, ReadOnlyMode.Yes, (project, resolvedProjectPath) =>
            {
                // Any value that does not parse to Image or File reaches the default branch and
                // throws.
                var normalizedType = ParseAssetType(assetType);
                AssetInfo asset;
                IReadOnlyList<AssetUsageInfo> usages;

                switch (normalizedType)
                {
                    case AssetType.Image:
                        var image = GetImageAsset(project, assetId, nameof(assetId));
                        asset = ToAssetInfo(image);
                        // The usage scan runs for this single image, with a Cancelable that always
                        // answers CancelMode.No and a progress callback that does nothing.
                        usages = ImageAssetUsageDeterminationController.GetUsages(
                                new List<WebImageAsset> { image },
                                new Cancelable(_ => CancelMode.No),
                                _ => { },
                                false)
                            .Select(ToAssetUsageInfo)
                            .ToList();
                        break;

                    case AssetType.File:
                        var file = GetFileAsset(project, assetId, nameof(assetId));
                        asset = ToAssetInfo(file);
                        // Uses the same scan setup as the image branch, run on the file usage
                        // controller.
                        usages = FileAssetUsageDeterminationController.GetUsages(
                                new List<WebFileAsset> { file },
                                new Cancelable(_ => CancelMode.No),
                                _ => { },
                                false)
                            .Select(ToAssetUsageInfo)
                            .ToList();
                        break;

                    default:
                        throw new ArgumentOutOfRangeException(nameof(assetType), assetType, "assetType muss image oder file sein.");
                }

                // The full list is kept so that count reports every detected usage while only the
                // limited rows are returned. For example, 250 usages with maxUsages 200 give count
                // 250, truncated true and 200 rows.
                var limitedUsages = usages.Take(maxUsages).ToList();

                return new AssetUsagesResult(
                    AutomationServerDiscovery.CreateMetadata(
                        "zp_asset_usages_get",
                        "Use this result to inspect where one image or file asset is referenced before updating or deleting it.",
                        new[]
                        {
                            "Use count=0 as a signal that deletion is less risky, but still confirm destructive deletes explicitly.",
                            "Call zp_assets_list first when you need asset IDs.",
                            "Increase maxUsages if truncated=true and more usage rows are needed.",
                        },
                        new[]
                        {
                            "zp_assets_list",
                            "zp_asset_export",
                            "zp_asset_delete",
                            "zp_asset_update",
                            "zp_asset_categories_list",
                            "zp_usage_guide",
                        },
                        new[]
                        {
                            "This tool is read-only and reports runtime-detected usages only.",
                            "Large projects may have many usage rows; maxUsages limits the returned rows but count still reports the detected total.",
                        },
                        true),
                    BuildProjectInfo(project, resolvedProjectPath),
                    asset,
                    usages.Count,
                    usages.Count > limitedUsages.Count,
                    limitedUsages);
            });
        }
    }
}
