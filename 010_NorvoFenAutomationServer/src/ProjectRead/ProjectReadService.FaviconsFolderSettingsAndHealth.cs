/*
 * Imports favicon source images into a project, reports the stored favicon state, reads and
 * updates per-folder settings, runs a combined health check and builds a read-only snapshot. The
 * public methods other than the health check work inside OpenProject callbacks, which hand over
 * the opened project and its resolved path. Read-only opens serve the queries, and read-write
 * opens serve the two mutations. Mutations collect changed areas and warnings into an
 * AutomationMutationInfo, together with refresh hints. The health check calls other service entry
 * points one after another by path and turns their results or exceptions into a flat list of check
 * items.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using System;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Both argument checks run before the project is opened, so a call with bad flags changes
    /// nothing on disk. Inside the read-write open, every input file is resolved and validated
    /// before the first import call. The source image is imported next, then the optional 32x32
    /// override is imported or cleared. After that, the caches are refreshed and all pages are
    /// marked dirty. Favicon state is re-read last, so the result can show both the dimensions
    /// before the import and the stored state after it.
    /// </summary>
    public ProjectFaviconsImportResult ImportProjectFavicons(string projectPath, string sourceFilePath, string? alternative32x32PngFilePath = null, bool clearAlternative32x32Png = false, bool confirmImport = false)
    {
        // confirmImport defaults to false, so a plain call throws here and the project is never
        // opened.
        if (!confirmImport)
        {
            throw new InvalidOperationException("Favicon-Import verändert Projektdateien. Setzen Sie confirmImport=true, wenn der Import wirklich ausgeführt werden soll.");
        }

        // Setting and clearing the override together is contradictory. For example,
        // clearAlternative32x32Png=true with alternative32x32PngFilePath="a.png" throws
        // ArgumentException.
        if (clearAlternative32x32Png && alternative32x32PngFilePath != null)
        {
            throw new ArgumentException("alternative32x32PngFilePath und clearAlternative32x32Png können nicht gleichzeitig gesetzt werden.", nameof(alternative32x32PngFilePath));
        }

        // Read-write mode is required because the helper copies files into the project and the
        // dynamic settings are flushed afterwards.
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            FileInfo sourceFile = ResolveExistingFile(sourceFilePath, nameof(sourceFilePath));
            // A source that is not a processable image is rejected before anything is written.
            if (!ProducerImageHelper.IsProcessableImageFilePath(sourceFile.FullName, true))
            {
                throw new InvalidOperationException("Die Quelldatei muss eine webfähige Bilddatei sein (.jpg, .jpeg, .jpe, .png, .gif, .webp oder .svg)." );
            }

            List<string> warnings = new();
            List<string> affectedAreas = new();
            // The size is measured before the import because the runtime helper may shrink large
            // raster images. This value is reported as SourceWidthBeforeImport and
            // SourceHeightBeforeImport. It is 0×0 for SVG files and for images that cannot be
            // read.
            Size sourceSize = TryGetProjectImageSize(sourceFile);
            // These warnings describe the source file and never block the import.
            AddProjectFaviconsSourceWarnings(sourceFile, sourceSize, warnings);

            FileInfo? alternative32x32PngFile = null;
            if (alternative32x32PngFilePath != null)
            {
                // The override file is checked before ImportSourceImage runs. An override that is
                // not a PNG, or not exactly 32×32, aborts the call with no project file changed.
                alternative32x32PngFile = ResolveExistingFile(alternative32x32PngFilePath, nameof(alternative32x32PngFilePath));
                ValidateAlternative32x32Png(alternative32x32PngFile);
            }

            // The same helper instance performs both imports.
            FaviconsEtAlHelper helper = new(project);
            helper.ImportSourceImage(sourceFile.FullName);
            // affectedAreas feeds the mutation info. Distinct is applied when the result is built.
            affectedAreas.Add("SourceImage");

            // The argument check above allows at most one of these two branches per call. With
            // neither flag set, the existing override stays untouched.
            if (alternative32x32PngFile != null)
            {
                helper.ImportAlt32x32SourcePngImage(alternative32x32PngFile.FullName);
                affectedAreas.Add("Alternative32x32Png");
            }
            else if (clearAlternative32x32Png)
            {
                // Clearing deletes the stored override files and bumps the import date.
                ClearProjectFaviconsAlternative32x32Png(project);
                affectedAreas.Add("Alternative32x32Png");
            }

            // This must follow the imports so that cached render and publish state does not keep
            // the old favicon references.
            RefreshProjectAfterFaviconsImport(project);
            AddProjectAgentInstructionsMutationWarning(project, warnings);

            // DirtyPageIds is empty because AllPagesChanged already covers every page.
            // RequiresBuild is true because the favicon files themselves are only generated by a
            // build.
            AutomationMutationRefreshInfo refresh = new(
                OutputStateChanged: true,
                RequiresBuild: true,
                DirtyPageIds: Array.Empty<int>(),
                AllPagesChanged: true,
                RequiresPreviewSmoke: false,
                RecommendedTools: BuildRecommendedTools,
                UsageHint: "Alle Seiten wurden für Preview/Output als geändert markiert. Starte zp_build_website, damit Favicon-Dateien und HTML-Verweise neu erzeugt werden.");

            // This is read after the refresh, so it reflects the files now stored in the project
            // folder.
            ProjectFaviconsInfo favicons = ToProjectFaviconsInfo(project);
            // The import info pairs the caller's inputs and pre-import size with the stored path
            // and size read back afterwards. For a 2000×2000 PNG, the pre-import size is
            // 2000×2000, while the stored size may be smaller if the helper reduced it.
            return new ProjectFaviconsImportResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_favicons_import",
                    "A local favicon source image was copied into the project favicon source folder, with the optional 32x32 PNG override updated when requested.",
                    new[]
                    {
                        "Call zp_project_favicons_get to re-read the final source image metadata.",
                        "Call zp_build_website afterwards when generated output should contain regenerated favicon files."
                    },
                    new[] { "zp_project_favicons_get", "zp_project_backup_create", "zp_build_website", "zp_usage_guide" },
                    new[]
                    {
                        "Requires confirmImport=true.",
                        "The tool stores source images only; actual favicon.ico, touch icons, manifest files, generated HTML fragments, build output, and publish upload are handled by build/publish tools.",
                        "Large raster source images may be reduced to a maximum of 1024x1024 pixels by the runtime helper, like the UI path."
                    },
                    false),
                new AutomationMutationInfo(
                    "import_project_favicons",
                    true,
                    affectedAreas.Distinct().ToArray(),
                    warnings,
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                new ProjectFaviconsImportInfo(
                    SourceFilePath: sourceFile.FullName,
                    SourceWidthBeforeImport: sourceSize.Width,
                    SourceHeightBeforeImport: sourceSize.Height,
                    Alternative32x32PngFilePath: alternative32x32PngFile?.FullName,
                    ClearedAlternative32x32Png: clearAlternative32x32Png,
                    favicons.SourceImageFilePath,
                    favicons.SourceWidth,
                    favicons.SourceHeight,
                    favicons.Alternative32x32PngFilePath),
                favicons);
        });
    }

    /// <summary>
    /// Builds the favicon report from the helper's stored paths. A blank path becomes a null
    /// FileInfo, which then yields 0×0 and null path and name fields. A path to a file that no
    /// longer exists yields the same. SourceIsSquare needs positive dimensions, so an SVG source,
    /// measured as 0×0, reports false. A 512×512 PNG reports true. The two dates come from dynamic
    /// settings keys through ToDateTime.
    /// </summary>
    private static ProjectFaviconsInfo ToProjectFaviconsInfo(WebProject project)
    {
        FaviconsEtAlHelper helper = new(project);
        string? sourceImagePath = helper.GetSourceImageFilePath();
        // Whitespace-only paths are treated like no path, rather than being wrapped in a FileInfo.
        FileInfo? sourceImageFile = string.IsNullOrWhiteSpace(sourceImagePath) ? null : new FileInfo(sourceImagePath);
        Size sourceSize = TryGetProjectImageSize(sourceImageFile);

        string? alternativePath = helper.GetAlt32x32SourcePngImageFilePath();
        FileInfo? alternativeFile = string.IsNullOrWhiteSpace(alternativePath) ? null : new FileInfo(alternativePath);
        Size alternativeSize = TryGetProjectImageSize(alternativeFile);

        // The controller supplies the two generation flags, NeedGenerate and
        // DidEverSetNewFavicons. The helper above supplies only the file paths.
        FaviconsEtAlController widget = new(project);
        // Every path, name and type flag is gated on Exists. This keeps a stale settings path from
        // being reported as a real file.
        return new ProjectFaviconsInfo(
            MediaFolderPath: project.SettingsGeneral.MediaFaviconsEtAlFolder?.FullName,
            SourceImageFilePath: sourceImageFile != null && sourceImageFile.Exists ? sourceImageFile.FullName : null,
            SourceImageFileName: sourceImageFile != null && sourceImageFile.Exists ? sourceImageFile.Name : null,
            SourceWidth: sourceSize.Width,
            SourceHeight: sourceSize.Height,
            SourceIsSvg: sourceImageFile != null && sourceImageFile.Exists && SvgHelper.IsSvgImage(sourceImageFile.FullName),
            SourceIsWebP: sourceImageFile != null && sourceImageFile.Exists && ProducerImageHelper.IsWebPImageFilePath(sourceImageFile.FullName),
            SourceIsSquare: sourceSize.Width > 0 && sourceSize.Height > 0 && sourceSize.Width == sourceSize.Height,
            Alternative32x32PngFilePath: alternativeFile != null && alternativeFile.Exists ? alternativeFile.FullName : null,
            Alternative32x32PngFileName: alternativeFile != null && alternativeFile.Exists ? alternativeFile.Name : null,
            Alternative32x32PngWidth: alternativeSize.Width,
            Alternative32x32PngHeight: alternativeSize.Height,
            NeedGenerate: widget.NeedGenerateFaviconsEtAl,
            DidEverSetNewFavicons: widget.DidEverSetNewFavicons,
            LatestImportDate: ToDateTime(project.SettingsDynamic["FaviconsEtAl.LatestImportDate"]),
            LatestBuildDate: ToDateTime(project.SettingsDynamic["FaviconsEtAl.LatestBuildDate"]));
    }

    /// <summary>
    /// Resolves pixel dimensions in a fixed order. A null or missing file gives Size.Empty. WebP
    /// goes through a dedicated dimension reader. SVG gives Size.Empty because it has no fixed
    /// raster size. Anything else is decoded with System.Drawing. Because any decode failure also
    /// returns Size.Empty, callers must treat 0×0 as "unknown", not as an error.
    /// </summary>
    private static Size TryGetProjectImageSize(FileInfo? file)
    {
        if (file == null || !file.Exists)
        {
            return Size.Empty;
        }

        // WebP is tested before the System.Drawing path, so WebP sizes come from the dedicated
        // reader.
        if (ProducerImageHelper.TryGetWebPImageDimensions(file, out Size webPSize))
        {
            return webPSize;
        }

        // An SVG returns here without ever reaching Image.FromFile.
        if (SvgHelper.IsSvgImage(file.FullName))
        {
            return Size.Empty;
        }

        try
        {
            using Image image = Image.FromFile(file.FullName);
            // The using declaration disposes the image on return, which releases the file handle
            // that Image.FromFile holds open.
            return new Size(image.Width, image.Height);
        }
        catch
        {
            // The bare catch turns any load failure, such as a corrupt or unsupported file, into
            // the unknown size.
            return Size.Empty;
        }
    }

    /// <summary>
    /// Adds advisory warnings only. An SVG adds one note and stops, and an unknown size adds one
    /// note and stops. For raster images, the three size checks are independent. For example,
    /// 2000×1000 adds "not square" and "will be reduced" (two warnings), and 300×300 adds only the
    /// minimum-size warning.
    /// </summary>
    private static void AddProjectFaviconsSourceWarnings(FileInfo sourceFile, Size sourceSize, ICollection<string> warnings)
    {
        if (SvgHelper.IsSvgImage(sourceFile.FullName))
        {
            warnings.Add("SVG-Favicons werden als Quelle gespeichert; zusätzlich wird beim Build weiterhin ein favicon.ico erzeugt.");
            return;
        }

        // A zero size here means the measurement failed. In that case, the size rules below are
        // skipped instead of reporting misleading numbers.
        if (sourceSize.Width <= 0 || sourceSize.Height <= 0)
        {
            warnings.Add("Die Pixelgröße der Favicon-Quelle konnte nicht ermittelt werden.");
            return;
        }

        // Either dimension below 512 triggers the warning. For example, 600×400 warns because of
        // the height.
        if (sourceSize.Width < 512 || sourceSize.Height < 512)
        {
            warnings.Add("Favicon-Quellen sollten mindestens 512 × 512 Pixel groß sein.");
        }

        if (sourceSize.Width != sourceSize.Height)
        {
            warnings.Add("Favicon-Quellen sind idealerweise quadratisch.");
        }

        // Either dimension above 1024 triggers this note. The reduction itself happens in the
        // runtime helper during ImportSourceImage, not here.
        if (sourceSize.Width > 1024 || sourceSize.Height > 1024)
        {
            warnings.Add("Große Rasterbilder werden beim Import durch die Runtime-Hilfslogik proportional auf maximal 1024 × 1024 Pixel verkleinert.");
        }
    }

    /// <summary>
    /// Rejects the override unless its extension matches .png through EqualsNoCase and its measured
    /// size is exactly 32×32. An unreadable PNG measures 0×0, so it fails the size rule as well. A
    /// 64×64 PNG also throws, with no scaling attempted.
    /// </summary>
    private static void ValidateAlternative32x32Png(FileInfo alternative32x32PngFile)
    {
        if (!alternative32x32PngFile.Extension.EqualsNoCase(".png"))
        {
            throw new InvalidOperationException("Das alternative 32×32-Bild muss eine PNG-Datei sein.");
        }

        Size imageSize = TryGetProjectImageSize(alternative32x32PngFile);
        if (imageSize.Width != 32 || imageSize.Height != 32)
        {
            throw new InvalidOperationException("Das alternative 32×32-Bild muss exakt 32 × 32 Pixel groß sein.");
        }
    }

    /// <summary>
    /// Removes every file matching alt32x32.* in the favicons media folder, whatever its extension.
    /// A missing or null folder simply skips the deletion. The import date is set to local time
    /// even when nothing was deleted.
    /// </summary>
    private static void ClearProjectFaviconsAlternative32x32Png(WebProject project)
    {
        DirectoryInfo? faviconsFolder = project.SettingsGeneral.MediaFaviconsEtAlFolder;
        if (faviconsFolder != null && faviconsFolder.Exists)
        {
            foreach (FileInfo file in faviconsFolder.SafeGetFiles("alt32x32.*"))
            {
                file.SafeDelete();
            }
        }

        // Updating LatestImportDate records the clear as a favicon change in the project's dynamic
        // settings.
        FaviconsEtAlController controller = new(project);
        controller.LatestImportDate = DateTime.Now;
    }

    /// <summary>
    /// Drops every cached view of rendered and published output, marks all pages dirty with a
    /// reason text, and finally flushes the dynamic settings. The flush comes last, so any setting
    /// changes made during the import are persisted together.
    /// </summary>
    private static void RefreshProjectAfterFaviconsImport(WebProject project)
    {
        RenderFileOperationManager.ClearCacheAll(project);
        PublishFileOperationManager.ClearCacheAll(project);
        project.ClearInMemoryCache();
        // Both cache managers are reached through null-conditional access, so a project without a
        // caching environment skips these two calls. The cast selects the predicate-taking
        // overload for the null argument.
        project.Context.CachingEnvironment?.MemCacheManager?.InvalidateData((Func<string, bool>?)null);
        project.Context.CachingEnvironment?.SqlCacheManager?.InvalidateData();
        // PageSetDirtyMode.All is used because favicon links can appear in the output of every
        // page.
        project.DependencyManager.SetAllPagesDirty("Favicons wurden per AutomationServer geändert.", PageSetDirtyMode.All);
        project.SettingsDynamic.Flush(false);
    }

    /// <summary>
    /// Accepts a loose yes-style string as true. The value is trimmed and then compared
    /// case-insensitively with True, 1, yes, y, ja or j. Any other value gives false, including
    /// null, empty, "false" and "2". For example, " YES " gives true and "no" gives false.
    /// </summary>
    private static bool ToAutomationBoolean(string? value)
    {
        string? trimmed = value?.Trim();
        return string.Equals(trimmed, bool.TrueString, StringComparison.OrdinalIgnoreCase)
               || string.Equals(trimmed, "1", StringComparison.OrdinalIgnoreCase)
               || string.Equals(trimmed, "yes", StringComparison.OrdinalIgnoreCase)
               || string.Equals(trimmed, "y", StringComparison.OrdinalIgnoreCase)
               || string.Equals(trimmed, "ja", StringComparison.OrdinalIgnoreCase)
               || string.Equals(trimmed, "j", StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Parses with invariant culture and integer style, and falls back to 0 on null, blank,
    /// non-integer or out-of-range input. For example, " 42 " gives 42, "4.2" gives 0 and
    /// "99999999999" gives 0. A genuine "0" cannot be told apart from a failed parse.
    /// </summary>
    private static int ParseOptionalInt(string? value)
    {
        return int.TryParse(value?.Trim(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out int parsed)
            ? parsed
            : 0;
    }

    /// <summary>
    /// Opens the project read-only, resolves the folder by ID, and returns its page info and
    /// folder-specific settings without modifying the project.
    /// </summary>
    public ProjectFolderSettingsResult GetProjectFolderSettings(string projectPath, int projectFolderId)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) =>
        {
            WebProjectFolder projectFolder = GetProjectFolder(project, projectFolderId, nameof(projectFolderId));
            return new ProjectFolderSettingsResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_folder_settings_get",
                    "The project-folder-specific settings were read without changing the project.",
                    new[] { "Use zp_project_folder_settings_update to change language, template page, or bad-URL fallback settings.", "Call zp_pages_list when selecting a template page ID." },
                    new[] { "zp_project_folder_settings_update", "zp_pages_list", "zp_page_update", "zp_usage_guide" },
                    new[] { "This tool reads only project-folder-specific settings. Use zp_page_update and zp_page_seo_get for common page metadata." },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(projectFolder),
                ToProjectFolderSettingsInfo(project, projectFolder));
        });
    }

    /// <summary>
    /// Each optional argument left null keeps its current value. A supplied value is normalized,
    /// compared with the stored value, and assigned and recorded only when it differs. The folder
    /// is validated and stored, and all pages are marked dirty, only if at least one field changed.
    /// A call that matches the current state therefore writes nothing and returns a null refresh.
    /// </summary>
    public ProjectFolderSettingsMutationResult UpdateProjectFolderSettings(
        string projectPath,
        int projectFolderId,
        string? languageCode = null,
        int? templatePageId = null,
        string? badUrlAddress = null,
        string? badUrlTarget = null,
        bool? badUrlNoFollow = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            WebProjectFolder projectFolder = GetProjectFolder(project, projectFolderId, nameof(projectFolderId));
            List<string> changedFields = new();
            List<string> warnings = new();

            if (languageCode != null)
            {
                // Language codes are trimmed and lower-cased before comparing. For example, " DE "
                // is compared as "de", so a folder already set to "de" records no change.
                string? normalizedLanguage = ProducerStringHelper.Trim(languageCode)?.ToLowerInvariant();
                if (projectFolder.Language2 != normalizedLanguage)
                {
                    projectFolder.Language2 = normalizedLanguage;
                    changedFields.Add(nameof(WebPage.Language2));
                }
            }

            if (templatePageId.HasValue)
            {
                int normalizedTemplatePageId = templatePageId.Value;
                // Negative IDs are rejected before any lookup. Zero passes without a lookup and is
                // stored as given.
                if (normalizedTemplatePageId < 0)
                {
                    throw new ArgumentOutOfRangeException(nameof(templatePageId), templatePageId, "templatePageId darf nicht negativ sein.");
                }

                if (normalizedTemplatePageId > 0)
                {
                    // A positive ID must resolve to a normal page. A page that belongs to another
                    // project folder is still accepted, but a warning is added.
                    WebPage templatePage = GetNormalPage(project, normalizedTemplatePageId, nameof(templatePageId));
                    if (templatePage.ProjectFolderID != projectFolder.ID)
                    {
                        warnings.Add("Die Vorlagenseite liegt nicht im angegebenen Projektordner; die Referenz wurde trotzdem gespeichert.");
                    }
                }

                // The comparison comes after validation, so a rejected ID never reaches the stored
                // field.
                if (projectFolder.ProjectFolderTemplatePageID != normalizedTemplatePageId)
                {
                    projectFolder.ProjectFolderTemplatePageID = normalizedTemplatePageId;
                    changedFields.Add(nameof(WebPage.ProjectFolderTemplatePageID));
                }
            }

            // An empty string is not null, so it passes this check and the trimmed value replaces
            // the stored address. This is how callers clear the field.
            if (badUrlAddress != null)
            {
                string? normalizedBadUrlAddress = ProducerStringHelper.Trim(badUrlAddress);
                if (projectFolder.BadUrlAddress != normalizedBadUrlAddress)
                {
                    projectFolder.BadUrlAddress = normalizedBadUrlAddress;
                    changedFields.Add(nameof(WebProjectFolder.BadUrlAddress));
                }
            }

            if (badUrlTarget != null)
            {
                string? normalizedBadUrlTarget = ProducerStringHelper.Trim(badUrlTarget);
                if (projectFolder.BadUrlTarget != normalizedBadUrlTarget)
                {
                    projectFolder.BadUrlTarget = normalizedBadUrlTarget;
                    changedFields.Add(nameof(WebProjectFolder.BadUrlTarget));
                }
            }

            // The flag is compared only when supplied. Passing the stored value records no change.
            if (badUrlNoFollow.HasValue && projectFolder.BadUrlNoFollow != badUrlNoFollow.Value)
            {
                projectFolder.BadUrlNoFollow = badUrlNoFollow.Value;
                changedFields.Add(nameof(WebProjectFolder.BadUrlNoFollow));
            }

            // Validation and storing run only for real changes, so a no-op update leaves the
            // stored folder untouched.
            if (changedFields.Count > 0)
            {
                projectFolder.Validate(true);
                projectFolder.Store(CreateStoreInformation());
            }

            // The refresh info exists only when something changed. Otherwise no pages are marked
            // dirty.
            AutomationMutationRefreshInfo? refresh = changedFields.Count > 0
                ? MarkAllPagesDirtyForAutomation(project, "Projektordner-Einstellungen wurden per AutomationServer geändert.", warnings, requiresPreviewSmoke: false, recommendedTools: null, usageHint: null)
                : null;

            // The changed flag in the mutation info is derived from the same list that names the
            // changed fields.
            return new ProjectFolderSettingsMutationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_folder_settings_update",
                    "The supplied project-folder-specific settings were updated.",
                    new[] { "Call zp_project_folder_settings_get to verify the persisted values.", "Call zp_pages_list if a template page was changed and follow-up page creation needs the new default." },
                    new[] { "zp_project_folder_settings_get", "zp_pages_list", "zp_page_update", "zp_build_website", "zp_usage_guide" },
                    new[] { "Omitted optional values are left unchanged; pass an empty string to clear string fields.", "The tool stores metadata only; build/publish remain explicit separate steps." },
                    false),
                new AutomationMutationInfo(
                    "update_project_folder_settings",
                    changedFields.Count > 0,
                    changedFields,
                    warnings,
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(projectFolder),
                ToProjectFolderSettingsInfo(project, projectFolder));
        });
    }
    /// <summary>
    /// Runs the checks in stages. The upgrade check comes first, and if it fails or reports that
    /// the current runtime cannot open the project, the method returns at once with a single error
    /// item. Next, a basic open through GetProjectInfo ends the run the same way if it throws. The
    /// optional checks then run one after another, each in its own try block. A failing check adds
    /// an item and the rest still run. Item order follows the stage order.
    /// </summary>
    public ProjectHealthCheckResult CheckProjectHealth(
        string projectPath,
        bool includePublishPreflight = true,
        bool includeShopValidation = false,
        bool quickShopValidation = true,
        bool includeDependencyStatus = true,
        bool includeInternalLists = true,
        bool includePersistedLinkCheck = true)
    {
        List<ProjectHealthCheckItemInfo> items = new();
        List<string> warnings = new();
        // This provisional path is used only if the upgrade check throws. Otherwise it is replaced
        // with the path the upgrade check returns.
        string normalizedProjectPath = string.IsNullOrWhiteSpace(projectPath) ? string.Empty : projectPath.Trim();
        ProjectInfo? projectInfo = null;
        ProjectUpgradeCheckInfo? upgrade = null;
        ProjectHealthPublishInfo? publish = null;
        ProjectHealthDependencyInfo? dependencies = null;
        ProjectHealthInternalStateInfo? internalState = null;
        ProjectHealthPersistedLinkCheckInfo? persistedLinkCheck = null;
        bool projectOpenable = false;

        try
        {
            // From here on, later calls use the path reported by the upgrade check, not the raw
            // argument.
            ProjectUpgradeCheckResult upgradeResult = CheckProjectUpgrade(projectPath);
            normalizedProjectPath = upgradeResult.ProjectPath;
            upgrade = upgradeResult.Upgrade;
            AddWarnings(warnings, upgradeResult.Warnings);

            // Opening a project that needs an upgrade is skipped entirely. The result carries only
            // the upgrade info and this error.
            if (!upgrade.CanOpenWithCurrentRuntime)
            {
                items.Add(new ProjectHealthCheckItemInfo(
                    Code: "project_upgrade_required",
                    Severity: "error",
                    Title: "Project requires a runtime upgrade",
                    Description: "Normal project tools intentionally do not open this project until the runtime upgrade check passes.",
                    RelatedTool: "zp_project_upgrade_check",
                    FixTool: "zp_project_upgrade"));

                // projectOpenable stays false here because the open stage never ran.
                return CreateProjectHealthResult(normalizedProjectPath, null, items, warnings, upgrade, null, null, null, null, false);
            }
        }
        catch (Exception exception)
        {
            // An exception from the upgrade check becomes an error item carrying the exception
            // message, instead of propagating.
            items.Add(new ProjectHealthCheckItemInfo(
                Code: "project_upgrade_check_failed",
                Severity: "error",
                Title: "Project upgrade check failed",
                Description: exception.Message,
                RelatedTool: "zp_project_upgrade_check",
                FixTool: "zp_error_diagnose"));
            // Upgrade info is null in this result because the check produced none.
            return CreateProjectHealthResult(normalizedProjectPath, null, items, warnings, null, null, null, null, null, false);
        }

        try
        {
            // The open is only used to prove the project loads and to capture its info. Setting
            // projectOpenable here lets the final result report success.
            projectInfo = GetProjectInfo(normalizedProjectPath).Project;
            projectOpenable = true;
        }
        catch (Exception exception)
        {
            items.Add(new ProjectHealthCheckItemInfo(
                Code: "project_open_failed",
                Severity: "error",
                Title: "Project could not be opened",
                Description: exception.Message,
                RelatedTool: "zp_project_info",
                FixTool: "zp_error_diagnose"));
            // Upgrade info is kept in this result because that stage succeeded before the open
            // failed.
            return CreateProjectHealthResult(normalizedProjectPath, null, items, warnings, upgrade, null, null, null, null, false);
        }

        if (includeDependencyStatus)
        {
            try
            {
                // maxWidgets is 1 because only the summary counts are used, and Truncated records
                // that the widget list was cut.
                ProjectDependencyStatusResult dependencyStatus = GetProjectDependencyStatus(normalizedProjectPath, maxWidgets: 1);
                AddWarnings(warnings, dependencyStatus.Warnings);
                dependencies = new ProjectHealthDependencyInfo(
                    Requested: true,
                    NeedsDependencyDownload: dependencyStatus.Summary.NeedsDependencyDownload,
                    CurrentLayoutIncomplete: dependencyStatus.Summary.CurrentLayoutIncomplete,
                    SharedLayoutIncomplete: dependencyStatus.Summary.SharedLayoutIncomplete,
                    IncompleteWidgetCount: dependencyStatus.Summary.IncompleteWidgetCount,
                    Truncated: dependencyStatus.Summary.Truncated);

                // Only NeedsDependencyDownload raises an error item. The layout-incomplete flags
                // are copied into the info without adding items of their own.
                if (dependencyStatus.Summary.NeedsDependencyDownload)
                {
                    items.Add(new ProjectHealthCheckItemInfo(
                        Code: "project_dependencies_incomplete",
                        Severity: "error",
                        Title: "Project dependencies are incomplete",
                        Description: "The current layout, shared layout, or global widget folders look incomplete locally.",
                        RelatedTool: "zp_project_dependency_status_get",
                        FixTool: "zp_project_dependency_repair"));
                }
            }
            catch (Exception exception)
            {
                // A failure here is recorded through AddCheckException and does not stop the
                // remaining checks.
                AddCheckException(items, "dependency_status_failed", "Dependency status check failed", exception, "zp_project_dependency_status_get");
            }
        }

        if (includePublishPreflight)
        {
            try
            {
                // The shop validation flags are passed straight through and echoed back in the
                // publish info.
                PublishPreflightCheckResult preflight = CheckPublishPreflight(normalizedProjectPath, includeShopValidation, quickShopValidation);
                publish = new ProjectHealthPublishInfo(
                    Requested: true,
                    PublishConfigured: preflight.PublishConfigured,
                    CanBuild: preflight.Readiness.CanBuild,
                    CanPublishAfterBuild: preflight.Readiness.CanPublishAfterBuild,
                    BlockingIssueCount: preflight.Readiness.BlockingIssueCount,
                    WarningCount: preflight.Readiness.WarningCount,
                    IncludeShopValidation: includeShopValidation,
                    QuickShopValidation: quickShopValidation);

                // Each preflight issue becomes one item, with its code prefixed and its severity
                // normalized. For example, an issue code "x" becomes "publish_x".
                foreach (PublishPreflightIssueInfo issue in preflight.Readiness.Issues)
                {
                    items.Add(new ProjectHealthCheckItemInfo(
                        Code: $"publish_{issue.Code}",
                        Severity: NormalizeHealthSeverity(issue.Severity),
                        Title: issue.Title,
                        Description: issue.Description,
                        RelatedTool: issue.RelatedTool,
                        FixTool: issue.FixTool));
                }
            }
            catch (Exception exception)
            {
                // The preflight failure item carries its own code, separate from the dependency
                // and internal-list failures.
                AddCheckException(items, "publish_preflight_failed", "Publish preflight check failed", exception, "zp_publish_preflight_check");
            }
        }

        if (includeInternalLists)
        {
            try
            {
                // maxItemsPerList is 1 because only the summary counts are read.
                InternalListsResult lists = GetInternalLists(normalizedProjectPath, maxItemsPerList: 1);
                // Any positive count means pending work. For example, 0 publish jobs, 0 render
                // jobs and 3 dirty pages give true and one warning item.
                bool hasPendingInternalWork = lists.Summary.PublishJobCount > 0 || lists.Summary.RenderJobCount > 0 || lists.Summary.DirtyPageCount > 0;
                internalState = new ProjectHealthInternalStateInfo(
                    Requested: true,
                    PublishJobCount: lists.Summary.PublishJobCount,
                    RenderJobCount: lists.Summary.RenderJobCount,
                    DirtyPageCount: lists.Summary.DirtyPageCount,
                    HasPendingWork: hasPendingInternalWork,
                    GeneratedUtc: lists.Summary.GeneratedUtc);

                if (hasPendingInternalWork)
                {
                    items.Add(new ProjectHealthCheckItemInfo(
                        Code: "internal_pending_work",
                        Severity: "warning",
                        Title: "Internal build or publish state has pending work",
                        Description: "The project contains publish jobs, render jobs, or dirty page build-state flags.",
                        RelatedTool: "zp_internal_lists_get",
                        FixTool: "zp_build_website"));
                }
            }
            catch (Exception exception)
            {
                // A failed list read leaves internalState null, so the result shows that this
                // check produced no data.
                AddCheckException(items, "internal_lists_failed", "Internal-list check failed", exception, "zp_internal_lists_get");
            }
        }

        if (includePersistedLinkCheck)
        {
            try
            {
                // Only one issue row is requested, since just the scan summary is used.
                LinkCheckPersistedResultsResult persisted = GetPersistedLinkCheckResults(normalizedProjectPath, 1);
                // A missing scan is reported as an info item, not a warning, because no link check
                // may have been run yet.
                if (persisted.Scan == null)
                {
                    persistedLinkCheck = new ProjectHealthPersistedLinkCheckInfo(
                        Requested: true,
                        Exists: false,
                        IsCompleted: null,
                        IsTooOld: null,
                        LastScanUtc: null,
                        LastScanGenerator: null,
                        IssueCount: 0,
                        ReturnedIssueCount: 0);
                    items.Add(new ProjectHealthCheckItemInfo(
                        Code: "persisted_link_check_missing",
                        Severity: "info",
                        Title: "No persisted link-check result exists",
                        Description: "Run zp_link_check or zp_link_check_start when link state should be part of the validation gate.",
                        RelatedTool: "zp_link_check_results_get",
                        FixTool: "zp_link_check_start"));
                }
                else
                {
                    persistedLinkCheck = new ProjectHealthPersistedLinkCheckInfo(
                        Requested: true,
                        Exists: true,
                        IsCompleted: persisted.Scan.IsCompleted,
                        IsTooOld: persisted.Scan.IsTooOld,
                        LastScanUtc: persisted.Scan.LastScanUtc,
                        LastScanGenerator: persisted.Scan.LastScanGenerator,
                        IssueCount: persisted.Scan.IssueCount,
                        ReturnedIssueCount: persisted.Scan.ReturnedIssueCount);

                    // A stale result and a result with issues are checked independently, so both
                    // warnings can appear together.
                    if (persisted.Scan.IsTooOld)
                    {
                        items.Add(new ProjectHealthCheckItemInfo(
                            Code: "persisted_link_check_too_old",
                            Severity: "warning",
                            Title: "Persisted link-check result is stale",
                            Description: "The saved link-check result is older than the Runtime freshness threshold.",
                            RelatedTool: "zp_link_check_results_get",
                            FixTool: "zp_link_check_start"));
                    }

                    // IssueCount comes from the scan summary, not from the single returned row.
                    // For example, 12 issues produce "contains 12 issue(s)".
                    if (persisted.Scan.IssueCount > 0)
                    {
                        items.Add(new ProjectHealthCheckItemInfo(
                            Code: "persisted_link_check_has_issues",
                            Severity: "warning",
                            Title: "Persisted link-check result contains issues",
                            Description: $"The saved link-check result contains {persisted.Scan.IssueCount} issue(s).",
                            RelatedTool: "zp_link_check_results_get",
                            FixTool: "zp_link_check_start"));
                    }
                }
            }
            catch (Exception exception)
            {
                AddCheckException(items, "persisted_link_check_failed", "Persisted link-check read failed", exception, "zp_link_check_results_get");
            }
        }

        // Any section whose check was not requested, or that threw, is passed as null.
        return CreateProjectHealthResult(normalizedProjectPath, projectInfo, items, warnings, upgrade, publish, dependencies, internalState, persistedLinkCheck, projectOpenable);
    }

    /// <summary>
    /// Validates the row limit before the project is opened, so a bad maxItemsPerSection fails
    /// without opening anything. The read-only open passes the project to
    /// CreateProjectSnapshotInfo, which builds the fingerprint sections. The snapshot is returned
    /// in the result and not written to disk.
    /// </summary>
    public ProjectSnapshotResult CreateProjectSnapshot(
        string projectPath,
        bool includeArticleFingerprints = true,
        bool includeAssets = true,
        int maxItemsPerSection = 1000)
    {
        ValidateSnapshotMaxItems(maxItemsPerSection);
        // This overload takes an extra true argument that the other read-only opens in this file
        // do not pass.
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, true, (project, resolvedProjectPath) =>
        {
            ProjectSnapshotInfo snapshot = CreateProjectSnapshotInfo(
                project,
                resolvedProjectPath,
                includeArticleFingerprints,
                includeAssets,
                maxItemsPerSection);

            return new ProjectSnapshotResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_snapshot_create",
                    "Creates a read-only structural fingerprint snapshot for later comparison around MCP mutation batches.",
                    new[]
                    {
                        "Keep snapshot.fingerprint for a quick equality check.",
                        "Pass the snapshot JSON to zp_project_snapshot_compare after mutations to get a row-level diff.",
                        "Use zp_project_health_check when the goal is readiness rather than before/after comparison."
                    },
                    new[] { "zp_project_snapshot_compare", "zp_project_health_check", "zp_mutation_plan_create", "zp_project_info", "zp_usage_guide" },
                    new[]
                    {
                        "Returns JSON only and does not write a snapshot file.",
                        "Fingerprints are intended for automation drift detection, not for cryptographic audit guarantees.",
                        "Large projects can truncate returned rows; the top-level fingerprint still covers all scanned rows."
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                snapshot);
        });
    }
}
