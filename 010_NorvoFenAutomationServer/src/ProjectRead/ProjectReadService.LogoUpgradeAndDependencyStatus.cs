/*
 * Reads and changes layout-related project state for the automation tools. It builds layout and
 * variant summaries, reads a project's logo, and imports a logo file with its display size and
 * visibility. It also checks and performs the runtime upgrade, and inspects and repairs layout and
 * widget dependency folders. Public methods open the project through OpenProject with a callback,
 * or resolve the project root directly for the upgrade tools. Each one returns a result record
 * that pairs the collected data and warnings with AutomationServerDiscovery metadata naming
 * suggested follow-up tools. The logo import reads a ProjectLogoInfo snapshot before and after its
 * writes, so callers can compare the stored state.
 */
using System.Drawing;
using System.IO.Compression;
using Zeta.VoyagerLibrary.Core.Encodings;
using Zeta.VoyagerLibrary.Core.OperationSystem;
using Zeta.VoyagerLibrary.Core.Time;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.VariousTextFormatParser;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.Images;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Builds a summary that sets the configured layout and variant folder names beside what
    /// actually resolves. Resolved layout and variant details are attached only when found. For
    /// example, a configured layout "Corporate" that no longer exists gives a null layout, zero
    /// variants and a false resolved flag, while the configured flag stays true.
    /// </summary>
    private static ProjectLayoutSelectionInfo ToProjectLayoutSelectionInfo(WebProject project)
    {
        string configuredLayoutFolderName = NormalizeOptionalText(project.SettingsLayout.LayoutFolderName);
        string configuredVariantFolderName = NormalizeOptionalText(project.SettingsLayout.VariantFolderName);
        Layout? currentLayout = project.GetLayout(true);
        // Variant folders are searched only once a layout resolves, because the variant search is
        // scoped to that layout; otherwise the count is 0.
        LayoutVariant[] availableVariants = currentLayout is null
            ? []
            : GetAllProjectLayoutVariants(project, currentLayout).ToArray();
        // A variant is looked up only when a variant folder name is configured, so an empty
        // setting never picks up whatever GetVariant would return by default.
        LayoutVariant? currentVariant = string.IsNullOrWhiteSpace(configuredVariantFolderName)
            ? null
            : project.GetVariant(true);

        // The variant-resolved flag is true when no variant is configured. Having no variant
        // counts as satisfied, not as a missing variant.
        return new ProjectLayoutSelectionInfo(
            configuredLayoutFolderName,
            configuredVariantFolderName,
            !string.IsNullOrWhiteSpace(configuredLayoutFolderName),
            currentLayout != null,
            !string.IsNullOrWhiteSpace(configuredVariantFolderName),
            string.IsNullOrWhiteSpace(configuredVariantFolderName) || currentVariant != null,
            availableVariants.Length,
            currentLayout == null ? null : ToProjectLayoutInfo(project, currentLayout, includeVariants: false),
            currentVariant == null ? null : ToProjectLayoutVariantInfo(project, currentVariant, currentLayout));
    }

    /// <summary>
    /// Collects every layout folder visible to the project, sorted alphabetically by leaf folder
    /// name. The search context takes the project's global folder, caching and persistence
    /// environments. A project without a Context passes nulls instead of throwing. The result is
    /// materialized into an array, so the caller gets a fixed list.
    /// </summary>
    private static IReadOnlyList<Layout> GetAllProjectLayouts(WebProject project)
    {
        FolderScopeSearchContext searchContext = new(
            project.Context?.GlobalFolderEnvironment,
            project.Context?.CachingEnvironment,
            project.Context?.PersistanceEnvironment,
            project);
        FolderScopeSearchFolders folders = new FolderScopeSearchHelper(searchContext).GetFolders(
            FolderKind.Layouts,
            FolderSortOrder.LeafAlphabetical);
        return LayoutSelectionController.GetAllLayouts(folders).ToArray();
    }

    /// <summary>
    /// Works like the layout search, but sets Layout on the context so that only the variant
    /// folders belonging to the given layout are returned, sorted by leaf name.
    /// </summary>
    private static IReadOnlyList<LayoutVariant> GetAllProjectLayoutVariants(WebProject project, Layout layout)
    {
        FolderScopeSearchContext searchContext = new(
            project.Context?.GlobalFolderEnvironment,
            project.Context?.CachingEnvironment,
            project.Context?.PersistanceEnvironment,
            project)
        {
            Layout = layout
        };
        FolderScopeSearchFolders folders = new FolderScopeSearchHelper(searchContext).GetFolders(
            FolderKind.LayoutVariants,
            FolderSortOrder.LeafAlphabetical);
        return LayoutSelectionController.GetAllVariants(folders).ToArray();
    }

    /// <summary>
    /// Maps a layout to its info record. The selected flag compares the project's configured layout
    /// folder name with FolderNameIntelligent ordinally, ignoring case. Variants are resolved, and
    /// each one mapped, only when includeVariants is true; otherwise the list is empty.
    /// </summary>
    private static ProjectLayoutInfo ToProjectLayoutInfo(WebProject project, Layout layout, bool includeVariants)
    {
        ProjectLayoutVariantInfo[] variants = includeVariants
            ? GetAllProjectLayoutVariants(project, layout).Select(variant => ToProjectLayoutVariantInfo(project, variant, layout)).ToArray()
            : [];

        return new ProjectLayoutInfo(
            layout.FolderNameIntelligent,
            layout.Name,
            layout.Scope.ToString(),
            layout.BaseFolderPath.FullName,
            string.Equals(project.SettingsLayout.LayoutFolderName, layout.FolderNameIntelligent, StringComparison.OrdinalIgnoreCase),
            variants);
    }

    /// <summary>
    /// A variant counts as selected only when both the configured layout name and the configured
    /// variant name match, ignoring case. Example: settings "Corporate"/"Dark" select variant
    /// "dark" of layout "corporate". With a null layout, the first comparison holds only if no
    /// layout name is configured either.
    /// </summary>
    private static ProjectLayoutVariantInfo ToProjectLayoutVariantInfo(WebProject project, LayoutVariant variant, Layout? layout)
    {
        return new ProjectLayoutVariantInfo(
            variant.FolderNameIntelligent,
            variant.Name,
            variant.Scope.ToString(),
            variant.BaseFolderPath?.FullName,
            string.Equals(project.SettingsLayout.LayoutFolderName, layout?.FolderNameIntelligent, StringComparison.OrdinalIgnoreCase) &&
            string.Equals(project.SettingsLayout.VariantFolderName, variant.FolderNameIntelligent, StringComparison.OrdinalIgnoreCase),
            variant.IsAutomatic,
            variant.IsProtected,
            variant.NameIsStandAlone,
            variant.OrderPosition);
    }

    /// <summary>
    /// Opens the project read-only and reports the current logo state; nothing is written. A blank
    /// logoUniqueId falls back to the default id inside ToProjectLogoInfo. packagingFolderPath is
    /// handed to OpenProject so the selected layout can be resolved from an isolated build output.
    /// </summary>
    public ProjectLogoResult GetProjectLogo(string projectPath, string? logoUniqueId = null, string? packagingFolderPath = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, packagingFolderPath, (project, resolvedProjectPath) => new ProjectLogoResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_project_logo_get",
                "Use this result to inspect the current layout logo file, stored display size, and logo item constraints.",
                [
                    "Use min/max dimensions before preparing a replacement logo file.",
                    "Call zp_project_logo_import to replace the actual logo file.",
                    "Call zp_build_website afterwards when generated output should reflect logo or branding changes."
                ],
                [
                    "zp_project_logo_import",
                    "zp_project_favicons_get",
                    "zp_project_branding_get",
                    "zp_project_branding_update",
                    "zp_layouts_list",
                    "zp_build_website",
                    "zp_usage_guide"
                ],
                [
                    "This tool reads layout/variant logo metadata only; it does not import, crop, resize, build, or publish logo files.",
                    "Pass packagingFolderPath when the AutomationServer runs from an isolated build output that cannot resolve the selected layout."
                ],
                true),
            BuildProjectInfo(project, resolvedProjectPath),
            ToProjectLogoInfo(project, logoUniqueId)));
    }

    /// <summary>
    /// Replaces the active layout logo file and optionally sets its display size and visibility. A
    /// call needs a source file, a showLogo value, or both. A target width or height of 0 means
    /// clear rather than size. The steps run in this order: read the source size, resolve and
    /// validate the target size, write the dimension files, import the file, set visibility, then
    /// refresh caches. Any failing step throws, and the steps already done stay done.
    /// </summary>
    public ProjectLogoImportResult ImportProjectLogo(
        string projectPath,
        string sourceFilePath,
        int? targetWidth = null,
        int? targetHeight = null,
        bool? showLogo = null,
        string? logoUniqueId = null,
        string? packagingFolderPath = null,
        bool confirmImport = false)
    {
        // The confirmation gate runs before the project is opened, so a call without confirmImport
        // opens and changes nothing.
        if (!confirmImport)
        {
            throw new InvalidOperationException(
                "Logo-Import verändert Layout-Variante und Projekt-Attribute. Setzen Sie confirmImport=true, wenn der Import wirklich ausgeführt werden soll.");
        }

        return OpenProject(projectPath, ReadOnlyMode.None, packagingFolderPath, (project, resolvedProjectPath) =>
        {
            List<string> warnings = [];
            string resolvedLogoUniqueId = ResolveLogoUniqueId(logoUniqueId);
            Layout? layout = project.GetLayout(false);
            LayoutVariant? variant = project.GetVariant(true);
            // Both a layout and an active variant must resolve before anything is read or written;
            // otherwise the import stops here.
            if (layout is null || variant is null)
            {
                throw new InvalidOperationException("Zum Logo-Import ist ein ausgewähltes Projektlayout mit aktiver Layout-Variante erforderlich.");
            }

            // The before snapshot is taken ahead of every write. It supplies the min/max
            // constraints and the fallback size, and it is returned unchanged for comparison with
            // the after snapshot.
            ProjectLogoInfo before = ToProjectLogoInfo(project, resolvedLogoUniqueId);
            bool visibilityRequested = showLogo.HasValue;
            // With neither a source file nor a showLogo value there is nothing to apply, so this
            // is rejected as an argument error on showLogo.
            if (!visibilityRequested && string.IsNullOrWhiteSpace(sourceFilePath))
            {
                throw new ArgumentException("Wenn keine neue Quelldatei angegeben wird, muss mindestens ein Sichtbarkeitswert gesetzt werden.", nameof(showLogo));
            }
            FileInfo? sourceFile = null;
            Size sourceSize = Size.Empty;
            bool hasLayoutLogoItem = !string.IsNullOrWhiteSpace(before.LogoUniqueId);
            bool isSvgSource = false;
            // A value of 0 is recorded as a cleared constraint and then dropped to null for
            // sizing. Example: targetWidth 0 and targetHeight null give a cleared width, no
            // requested size, and no dimension write at the branch below.
            bool clearedWidthConstraint = targetWidth == 0;
            bool clearedHeightConstraint = targetHeight == 0;
            int? requestedTargetWidth = targetWidth == 0 ? null : targetWidth;
            int? requestedTargetHeight = targetHeight == 0 ? null : targetHeight;
            // This starts as the stored display size, so a visibility-only call reports the
            // existing size as its target.
            Size targetSize = new(before.Width, before.Height);
            bool showLogoApplied = visibilityRequested;
            bool dimensionWritten = false;
            bool fileImported = false;
            bool refreshAttempted = false;
            bool refreshSucceeded = false;

            if (!string.IsNullOrWhiteSpace(sourceFilePath))
            {
                // The path is trimmed and made absolute; a relative path resolves against the
                // process's current directory.
                sourceFile = new FileInfo(Path.GetFullPath(sourceFilePath.Trim()));
                if (!sourceFile.Exists)
                {
                    throw new FileNotFoundException("Die angegebene Logo-Quelldatei wurde nicht gefunden.", sourceFile.FullName);
                }
                isSvgSource = sourceFile.Extension.EqualsNoCase(".svg");
                // Both SVG checks run before any write, so a rejected SVG request leaves the
                // layout files untouched.
                if (isSvgSource && showLogo.HasValue)
                {
                    throw new InvalidOperationException(
                        "SVG-Logos werden mit dieser Logo-Import-API nicht gerendert. Lassen Sie showLogo leer; allowSvg und der Importpfad bleiben unverändert.");
                }
                // Only positive sizes reach this check, because 0 was turned into null above; an
                // SVG may therefore still be sent with 0 to clear a constraint.
                if (isSvgSource && (requestedTargetWidth.HasValue || requestedTargetHeight.HasValue))
                {
                    throw new InvalidOperationException(
                        "Für SVG-Logos wird keine Bildgröße aus der Quelldatei ermittelt. Lassen Sie targetWidth/targetHeight leer, wenn die vorhandene Logo-Dimension übernommen oder ein PixelConstraint entfernt werden soll.");
                }

                // For SVG this yields an empty size. Target resolution then falls back to the
                // stored logo size, or throws when none is stored.
                sourceSize = GetProjectLogoSourceSize(sourceFile);

                if (hasLayoutLogoItem)
                {
                    // Validation runs right after resolution and before the dimension files are
                    // written, so a size outside the layout's min/max throws without changing
                    // anything.
                    targetSize = ResolveProjectLogoTargetSize(
                        before,
                        sourceSize,
                        requestedTargetWidth,
                        requestedTargetHeight,
                        warnings);
                    ValidateProjectLogoTargetSize(before, targetSize);

                    // These look up the ids of the layout entries that hold the logo's width and
                    // height; they are passed through as found, possibly null.
                    string? additionalWidthUniqueId = LayoutReadWriteImageHelper.FindUniqueIdForDimension(
                        layout,
                        resolvedLogoUniqueId,
                        "width");
                    string? additionalHeightUniqueId = LayoutReadWriteImageHelper.FindUniqueIdForDimension(
                        layout,
                        resolvedLogoUniqueId,
                        "height");

                    // The dimension files are rewritten when the caller asked for a size or gave
                    // none (the source's size); a cleared (0) size keeps the stored one.
                    if (requestedTargetWidth.HasValue || requestedTargetHeight.HasValue || (!targetWidth.HasValue && !targetHeight.HasValue))
                    {
                        LayoutFileOperationResult dimensionResult = LayoutController.HighLevelSetImageDimensionToAdditionalPropertyFile(
                            project,
                            null,
                            layout,
                            additionalWidthUniqueId,
                            additionalHeightUniqueId,
                            targetSize.Width,
                            targetSize.Height);
                        if (!dimensionResult.DidSucceed)
                        {
                            throw new InvalidOperationException(
                                dimensionResult.MessageText ?? "Die Layout-Logo-Dimension konnte nicht gesetzt werden.",
                                dimensionResult.Exception);
                        }

                        dimensionWritten = true;
                        // The or-assignment keeps the flag true if it was already set, and marks
                        // the layout as changed when the dimension write copied a file.
                        fileImported |= dimensionResult.ResultType == LayoutFileOperationResultType.CopySucceed;
                    }
                    else
                    {
                        warnings.Add("Die vorhandene Layout-Logo-Dimension wurde übernommen; Größenlimits bleiben unverändert.");
                    }

                    // These warnings are informational only; the source file is never resized
                    // here.
                    AddProjectLogoImportWarnings(sourceSize, targetSize, warnings);
                }
                else if (requestedTargetWidth.HasValue || requestedTargetHeight.HasValue)
                {
                    throw new InvalidOperationException("targetWidth und targetHeight können nur gesetzt werden, wenn die ausgewählte Layout-Variante ein Logo-LayoutIndexItem besitzt.");
                }
                else
                {
                    warnings.Add("Die vorhandene Layout-Variantendatei wurde ersetzt. Dieses Variantenformat besitzt kein Logo-LayoutIndexItem für Zielgröße oder Größenlimits.");
                }

                // The logo file is imported after the dimension write. If this call fails, the
                // exception is thrown while any dimension change made above stays written.
                LayoutFileOperationResult fileResult = LayoutController.HighLevelImportLogo(
                    project,
                    null,
                    layout,
                    sourceFile,
                    logoUniqueId);
                if (!fileResult.DidSucceed)
                {
                    throw new InvalidOperationException(
                        fileResult.MessageText ?? "Das Layout-Logo konnte nicht importiert werden.",
                        fileResult.Exception);
                }

                // Set after a successful import regardless of the earlier dimension result; this
                // flag drives the cache refresh and the suggested next tool.
                fileImported = true;
            }

            if (showLogo.HasValue)
            {
                // An SVG source with showLogo set is already rejected before the import, so this
                // check does not trigger after the file has been replaced.
                if (isSvgSource)
                {
                    throw new InvalidOperationException(
                        "SVG-Logos werden mit dieser Logo-Import-API nicht gerendert. Lassen Sie showLogo leer; allowSvg und der Importpfad bleiben unverändert.");
                }

                // The layout-level visibility is written first, then the global attribute.
                // showLogoApplied ends true when either the layout file copy reported CopySucceed
                // or the attribute call returned true.
                LayoutFileOperationResult visibilityResult = LayoutController.HighLevelSetShowLogo(project, null, layout, showLogo.Value);
                if (!visibilityResult.DidSucceed)
                {
                    throw new InvalidOperationException(
                        visibilityResult.MessageText ?? "Die Logo-Sichtbarkeit konnte nicht gesetzt werden.",
                        visibilityResult.Exception);
                }

                showLogoApplied = visibilityResult.ResultType == LayoutFileOperationResultType.CopySucceed;
                // The global branding attribute that the logo tools and the main program read.
                showLogoApplied |= project.AttributeManager.SetGlobalAttributeIfModified("show_web_logo", showLogo.Value ? "true" : "false");
            }
            else if (!string.IsNullOrWhiteSpace(sourceFilePath) && fileImported)
            {
                bool? sourceImportShowLogo = SourceImportImpliesVisibleLayoutLogo(before, isSvgSource);
                if (sourceImportShowLogo == true)
                {
                    showLogoApplied = true;
                }
                else if (sourceImportShowLogo == false)
                {
                    showLogoApplied = false;
                    warnings.Add("Fehlende Logo-Sichtbarkeit- und Allow-SVG-Einstellungen wurden als nicht sichtbar ergänzt, weil eine SVG-Logoquelle importiert wurde.");
                }
                else
                {
                    warnings.Add("Die Logo-Sichtbarkeit wurde nicht geändert. showLogo=true nur für ein bestehendes DocumentHeaderLogoAllowSvg=true-Eintrag setzen; ohne Eintrag dessen Wert mit showLogo=false ergänzen.");
                }
            }

            // The refresh runs only when something in the layout changed. A refresh failure is
            // caught and turned into a warning, so the already-completed import is still reported,
            // with refreshSucceeded left false.
            if (fileImported)
            {
                refreshAttempted = true;
                try
                {
                    RefreshProjectAfterLogoImport(project);
                    refreshSucceeded = true;
                }
                catch (Exception ex)
                {
                    warnings.Add($"Das Logo wurde geändert, aber automatische Cache-/Abhängigkeitsaktualisierung meldete {ex.GetType().Name}: {ex.Message}");
                }
            }

            // Re-read from the project after all writes, so the result shows what is now stored
            // rather than what was requested.
            ProjectLogoInfo after = ToProjectLogoInfo(project, resolvedLogoUniqueId);
            string nextTool = fileImported
                ? "zp_build_website"
                : "zp_project_branding_get";

            // AppliedWidth and AppliedHeight report the target only when the dimension files were
            // written. Example: targetWidth 0 with no height skips the write, so the applied size
            // equals before's stored size while ClearedWidthConstraint is true.
            return new ProjectLogoImportResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_logo_import",
                    fileImported
                        ? "Use this result to confirm Logo-Quelldatei, Layout-Anzeigegröße, FilePath und Größenvertrag."
                        : "Use this result to confirm the renamed layout logo size, display flag, and file path.",
                    [
                        fileImported
                            ? (isSvgSource
                                ? "SVG-Logos belassen die bisherigen Dimensionen und Beschränkungen; sie prüfen Frontend-Framework- und Browserunterstützung."
                                : "Raster-Logos nutzen die tatsächliche Quellgröße; händische Zielgrößen erzeugen keine Bildskalierung.")
                            : "Dieses Ziel besitzt keine importierbare Logo-Variantendatei; lassen Sie alle Importfelder leer.",
                        "Prüfen Sie FileName in der Antwort, keinen vorherigen Namen.",
                        "Führen Sie zp_build_website aus, um Layout und HTML neu zu synchronisieren."
                    ],
                    [
                        "zp_project_logo_get",
                        "zp_project_favicons_get",
                        nextTool,
                        "zp_error_diagnose",
                        "zp_usage_guide"
                    ],
                    new[]
                    {
                        fileImported
                            ? "Dieses Tool ersetzt die aktive Layout-Logodatei und setzt optional nur die Anzeige/den Allow-SVG-Wert; alle intendierten Dimensionen müssen explizit als Image-*-Einträge bestehen bleiben."
                            : "Dieses Tool ändert nur Logo-Anzeige/Allow-SVG im aktiven Layout ohne Dateityp-Änderung.",
                        "Die Zielgröße ist nur die Layout-Anzeigegröße; die Quelldatei wird hier nicht skaliert.",
                        "Es publiziert nicht und ändert keine Branding-, Farb- oder Favicon-Einstellungen."
                    }),
                BuildProjectInfo(project, resolvedProjectPath),
                layout.FolderNameIntelligent,
                variant.FolderNameIntelligent,
                resolvedLogoUniqueId,
                new ProjectLogoImportSourceInfo(
                    sourceFile?.FullName,
                    sourceFile?.Name,
                    sourceSize.Width,
                    sourceSize.Height,
                    additionalPropertiesWhenComplete: hasLayoutLogoItem
                        ? ["Type=Logo", $"UniqueID={resolvedLogoUniqueId}", "Width=<Quellbreite>", "Height=<Quellhöhe>"]
                        : ["<unverändert: kein Logo-LayoutIndexItem Image-<UniqueID>-<Partition>.txt vorhanden>"]),
                before,
                new ProjectLogoDimensionTargetInfo(
                    targetSize.Width,
                    targetSize.Height,
                    additionalPropertiesWhenSpecified: hasLayoutLogoItem
                        ? ["Image-*-Width=<Zielbreite, falls width angegeben/0>", "Image-*-Height=<Zielhöhe, falls height angegeben/0>"]
                        : ["<unverändert: kein Logo-LayoutIndexItem>"])
                {
                    RequestedWidth = requestedTargetWidth,
                    RequestedHeight = requestedTargetHeight,
                    AppliedWidth = dimensionWritten
                        ? targetSize.Width
                        : before.Width,
                    AppliedHeight = dimensionWritten
                        ? targetSize.Height
                        : before.Height,
                    ClearedWidthConstraint = clearedWidthConstraint,
                    ClearedHeightConstraint = clearedHeightConstraint
                },
                new ProjectLogoVisibilityChangeInfo(before.ShowLogo, showLogoApplied, hasLayoutLogoItem, visibilityRequested),
                after,
                new ProjectLogoImportChangeInfo(
                    fileImported,
                    fileImported
                        ? "Die aktive Layout-Datei wurde aus der Quelldatei importiert."
                        : "Die bisherige Layout-Logodatei wurde nicht geändert.",
                    refreshAttempted,
                    refreshSucceeded),
                warnings);
        });
    }

    /// <summary>
    /// Builds a logo snapshot for the resolved id without creating a layout item. When no item
    /// exists, it returns LayoutItemFound false with zero sizes and limits, but still fills in the
    /// layout and variant names and the global show_web_logo attribute. Otherwise it reads the
    /// width/height entry ids, looks up the stored dimensions, and reads the min/max/allowSvg
    /// properties of the item.
    /// </summary>
    private static ProjectLogoInfo ToProjectLogoInfo(WebProject project, string? logoUniqueId)
    {
        string resolvedLogoUniqueId = ResolveLogoUniqueId(logoUniqueId);
        Layout? layout = project.GetLayout(false);
        LayoutVariant? variant = project.GetVariant(true);
        LayoutConfigurationItem? logoItem = LayoutReadWriteImageHelper.DetectItem(
            layout,
            resolvedLogoUniqueId,
            createIfNotExists: false);
        // Passing createIfNotExists false keeps this a pure read; both GetProjectLogo and the
        // import's before and after snapshots rely on it not adding an item.
        if (logoItem is null)
        {
            return new ProjectLogoInfo(
                resolvedLogoUniqueId,
                LayoutItemFound: false,
                null,
                null,
                0,
                0,
                0,
                0,
                0,
                0,
                false,
                null,
                null,
                layout?.FolderNameIntelligent,
                variant?.FolderNameIntelligent,
                ToAutomationBoolean(GetDirectGlobalAttribute(project, "show_web_logo")));
        }

        string? widthUniqueId = logoItem.GetAdditionalPropertyByName("widthUniqueID");
        string? heightUniqueId = logoItem.GetAdditionalPropertyByName("heightUniqueID");
        Size size = LayoutReadWriteImageHelper.LookupImageDimensions(project, widthUniqueId, heightUniqueId);
        LayoutLogoModel? logo = LayoutLogoController.GetLogo(layout, variant, resolvedLogoUniqueId);
        // Each axis falls back on its own to the logo model's size, then to 0. Example: a stored
        // width of 200, a stored height of 0 and a 400×100 logo file give 200×100.
        int width = size.Width > 0 ? size.Width : logo?.Width ?? 0;
        int height = size.Height > 0 ? size.Height : logo?.Height ?? 0;

        return new ProjectLogoInfo(
            resolvedLogoUniqueId,
            LayoutItemFound: true,
            logo?.FilePath.FullName,
            logo?.FilePath.Name,
            width,
            height,
            ParseOptionalInt(logoItem.GetAdditionalPropertyByName("minWidth")),
            ParseOptionalInt(logoItem.GetAdditionalPropertyByName("minHeight")),
            ParseOptionalInt(logoItem.GetAdditionalPropertyByName("maxWidth")),
            ParseOptionalInt(logoItem.GetAdditionalPropertyByName("maxHeight")),
            ToAutomationBoolean(logoItem.GetAdditionalPropertyByName("allowSvg")),
            widthUniqueId,
            heightUniqueId,
            layout?.FolderNameIntelligent,
            variant?.FolderNameIntelligent,
            ToAutomationBoolean(GetDirectGlobalAttribute(project, "show_web_logo")));
    }

    /// <summary>
    /// A blank or null id becomes "logo"; any other id is trimmed, so "  header-logo " becomes
    /// "header-logo". The result is never empty.
    /// </summary>
    private static string ResolveLogoUniqueId(string? logoUniqueId)
    {
        return string.IsNullOrWhiteSpace(logoUniqueId)
            ? "logo"
            : logoUniqueId.Trim();
    }

    /// <summary>
    /// Reads the source's pixel size. WebP is tried first through the dedicated helper, SVG returns
    /// an empty size because it has no fixed pixel size, and everything else goes through
    /// System.Drawing. A read failure is rethrown with the file path. The using disposes the image,
    /// so System.Drawing's lock on the file ends before the import copies it.
    /// </summary>
    private static Size GetProjectLogoSourceSize(FileInfo sourceFile)
    {
        if (ProducerImageHelper.TryGetWebPImageDimensions(sourceFile, out Size webpSize))
        {
            return webpSize;
        }

        if (sourceFile.Extension.EqualsNoCase(".svg"))
        {
            return Size.Empty;
        }

        try
        {
            using System.Drawing.Image image = System.Drawing.Image.FromFile(sourceFile.FullName);
            return new Size(image.Width, image.Height);
        }
        catch (Exception ex)
        {
            throw new InvalidOperationException($"Die Bildgröße der Datei „{sourceFile.FullName}“ konnte nicht gelesen werden.", ex);
        }
    }

    /// <summary>
    /// Decides the display size to store. With no target, it uses the source size, then the stored
    /// size with a warning, and throws when neither is known. With both targets given, it uses them
    /// exactly. With one target, it derives the other from the source aspect or else the stored
    /// aspect, rounded half away from zero and never below 1.
    /// </summary>
    private static Size ResolveProjectLogoTargetSize(
        ProjectLogoInfo currentLogo,
        Size sourceSize,
        int? targetWidth,
        int? targetHeight,
        ICollection<string> warnings)
    {
        // ImportProjectLogo turns 0 into null before calling, so only negative values reach these
        // checks.
        if (targetWidth.HasValue && targetWidth.Value <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(targetWidth), "Die Zielbreite muss größer 0 sein.");
        }

        if (targetHeight.HasValue && targetHeight.Value <= 0)
        {
            throw new ArgumentOutOfRangeException(nameof(targetHeight), "Die Zielhöhe muss größer 0 sein.");
        }

        if (!targetWidth.HasValue && !targetHeight.HasValue)
        {
            if (sourceSize.Width > 0 && sourceSize.Height > 0)
            {
                return sourceSize;
            }

            if (currentLogo.Width > 0 && currentLogo.Height > 0)
            {
                warnings.Add("Die Quelldatei liefert keine auslesbare Pixelgröße; die bisherige Logo-Anzeigegröße wurde übernommen.");
                return new Size(currentLogo.Width, currentLogo.Height);
            }

            throw new InvalidOperationException("Für diese Quelldatei muss targetWidth und targetHeight angegeben werden, weil keine Bildgröße ermittelt werden konnte.");
        }

        if (targetWidth.HasValue && targetHeight.HasValue)
        {
            return new Size(targetWidth.Value, targetHeight.Value);
        }

        // GetLogoAspect returns 0 for an unknown size, so the stored size is tried next, for
        // example for an SVG source.
        double aspect = GetLogoAspect(sourceSize);

        if (aspect <= 0)
        {
            aspect = GetLogoAspect(new Size(currentLogo.Width, currentLogo.Height));
            if (aspect > 0)
            {
                warnings.Add("Die Quelldatei liefert keine auslesbare Pixelgröße; die fehlende Zielgröße wurde anhand der bisherigen Logo-Anzeigegröße berechnet.");
            }
        }

        if (aspect <= 0)
        {
            throw new InvalidOperationException("targetWidth und targetHeight müssen beide angegeben werden, weil kein Seitenverhältnis ermittelt werden konnte.");
        }

        if (targetWidth.HasValue)
        {
            // Example: a 400×100 source has aspect 4.0, so targetWidth 250 gives a height of 62.5,
            // rounded to 63.
            return new Size(targetWidth.Value, Math.Max(1, (int)Math.Round(targetWidth.Value / aspect, MidpointRounding.AwayFromZero)));
        }

        // Example: a 400×100 source and targetHeight 30 give a width of 30 × 4.0 = 120. Only
        // reached when targetHeight is set, since both-null returned earlier.
        return new Size(Math.Max(1, (int)Math.Round(targetHeight!.Value * aspect, MidpointRounding.AwayFromZero)), targetHeight.Value);
    }

    /// <summary>
    /// Checks the target against the layout's limits. A limit of 0 or less counts as no limit. The
    /// checks run in order min width, min height, max width, max height, and the first violation
    /// throws. Example: maxWidth 300 and a target of 400×80 fail on the width.
    /// </summary>
    private static void ValidateProjectLogoTargetSize(ProjectLogoInfo logo, Size targetSize)
    {
        if (logo.MinWidth > 0 && targetSize.Width < logo.MinWidth)
        {
            throw new ArgumentOutOfRangeException(nameof(targetSize), $"Die Zielbreite {targetSize.Width} ist kleiner als die Layout-Mindestbreite {logo.MinWidth}.");
        }

        if (logo.MinHeight > 0 && targetSize.Height < logo.MinHeight)
        {
            throw new ArgumentOutOfRangeException(nameof(targetSize), $"Die Zielhöhe {targetSize.Height} ist kleiner als die Layout-Mindesthöhe {logo.MinHeight}.");
        }

        if (logo.MaxWidth > 0 && targetSize.Width > logo.MaxWidth)
        {
            throw new ArgumentOutOfRangeException(nameof(targetSize), $"Die Zielbreite {targetSize.Width} ist größer als die Layout-Maximalbreite {logo.MaxWidth}.");
        }

        if (logo.MaxHeight > 0 && targetSize.Height > logo.MaxHeight)
        {
            throw new ArgumentOutOfRangeException(nameof(targetSize), $"Die Zielhöhe {targetSize.Height} ist größer als die Layout-Maximalhöhe {logo.MaxHeight}.");
        }
    }

    /// <summary>
    /// Adds advisory warnings only; nothing is rejected here. An unknown source size skips both
    /// checks. A size that differs from the source adds a warning that no scaling happened. An
    /// aspect difference above 0.01 adds another. Example: 400×100 (4.0) against 250×63 (about
    /// 3.968) differs by about 0.032 and warns.
    /// </summary>
    private static void AddProjectLogoImportWarnings(Size sourceSize, Size targetSize, ICollection<string> warnings)
    {
        if (sourceSize.Width <= 0 || sourceSize.Height <= 0)
        {
            return;
        }

        if (sourceSize.Width != targetSize.Width || sourceSize.Height != targetSize.Height)
        {
            warnings.Add("Die Quelldatei wurde nicht physisch skaliert; die Zielgröße wird als Layout-Anzeigegröße gespeichert.");
        }

        double sourceAspect = GetLogoAspect(sourceSize);
        double targetAspect = GetLogoAspect(targetSize);
        if (sourceAspect > 0 && targetAspect > 0 && Math.Abs(sourceAspect - targetAspect) > 0.01)
        {
            warnings.Add("Das Seitenverhältnis der Zielgröße weicht vom Seitenverhältnis der Quelldatei ab.");
        }
    }

    /// <summary>
    /// 0 stands for an unknown aspect; the callers test for values of 0 or less instead of dividing
    /// by zero.
    /// </summary>
    private static double GetLogoAspect(Size size)
    {
        return size.Width <= 0 || size.Height <= 0
            ? 0
            : (double)size.Width / size.Height;
    }

    /// <summary>
    /// Drops every cached view of the old logo. It clears the render and publish file-operation
    /// caches, the project's in-memory cache, and the optional memory and SQL cache managers. It
    /// then marks all pages dirty for rebuilding and forces the template assets to be copied again
    /// from a clean state.
    /// </summary>
    private static void RefreshProjectAfterLogoImport(WebProject project)
    {
        RenderFileOperationManager.ClearCacheAll(project);
        PublishFileOperationManager.ClearCacheAll(project);
        project.ClearInMemoryCache();
        project.Context.CachingEnvironment?.MemCacheManager?.InvalidateData();
        project.Context.CachingEnvironment?.SqlCacheManager?.InvalidateData();
        project.DependencyManager.SetAllPagesDirty(
            "Logo wurde per AutomationServer geändert.",
            PageSetDirtyMode.SetDirtyInvokeImmediately | PageSetDirtyMode.NormalMode);
        LayoutController.HighLevelForceAllTemplateAssetsCopied(project, byClean: true, message: "Logo wurde per AutomationServer geändert.");
    }

    /// <summary>
    /// Reports upgrade need without opening the project and without taking a usage handle; only the
    /// project root is resolved. Each of the three flags adds a warning. CanOpenWithCurrentRuntime
    /// is true only when none of NeedUpgrade, NeedLegacyConverter or IsMajorVersionUpgrade is set.
    /// The check time is stamped in UTC.
    /// </summary>
    public ProjectUpgradeCheckResult CheckProjectUpgrade(string projectPath)
    {
        DirectoryInfo projectRoot = ResolveProjectRootWithoutUpgradeGuard(projectPath);
        List<string> warnings = [];
        // The URL callback returns the command unchanged, mapping null to an empty string.
        WebProjectUpgradeCheckResult upgradeCheck = WebProjectUpgradeController.CheckUpdate(
            new WebProjectUpgradeCheckInformation
            {
                WebProjectBaseFolderPath = projectRoot.FullName,
                GetOnlineCommandUrl = command => command ?? string.Empty
            });

        if (upgradeCheck.NeedUpgrade)
        {
            warnings.Add("Dieses Projekt wird von den normalen MCP-Projekttools nicht geöffnet, bis die Runtime-Konvertierung abgeschlossen ist.");
        }

        if (upgradeCheck.IsMajorVersionUpgrade)
        {
            warnings.Add("Der Check meldet ein Major-Version-Upgrade; vor einer späteren Mutation ist ein restorable Backup Pflicht.");
        }

        if (upgradeCheck.NeedLegacyConverter)
        {
            warnings.Add("Der Check meldet den Legacy-Konverterpfad; dafür wird ein externes Upgrade-Modul benötigt.");
        }

        return new ProjectUpgradeCheckResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_project_upgrade_check",
                "Checks whether a local project requires a NorvoFen runtime upgrade before AutomationServer tools can open it.",
                [
                    upgradeCheck.NeedUpgrade
                        ? "Upgrade the project with the normal NorvoFen upgrade flow or a future confirmed AutomationServer upgrade tool before using project read/write tools."
                        : "Call zp_project_info or the narrower project tools when no upgrade is needed.",
                    "Call zp_project_backup_create before any later confirmed upgrade or migration step."
                ],
                [
                    "zp_project_info",
                    "zp_project_backup_create",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                ],
                [
                    "This tool only checks upgrade need; it does not migrate, backup, download converter modules, build, or publish.",
                    "It uses the same runtime upgrade check that blocks normal AutomationServer project opening for outdated projects."
                ],
                true),
            projectRoot.FullName,
            new ProjectUpgradeCheckInfo(
                upgradeCheck.NeedUpgrade,
                upgradeCheck.AllowUpgrade,
                upgradeCheck.IsMajorVersionUpgrade,
                upgradeCheck.NeedLegacyConverter,
                upgradeCheck.MajorUpgradeFromVersion,
                upgradeCheck.ShouldAskConfirm,
                CanOpenWithCurrentRuntime: !upgradeCheck.NeedUpgrade && !upgradeCheck.NeedLegacyConverter && !upgradeCheck.IsMajorVersionUpgrade,
                DateTime.UtcNow),
            warnings);
    }

    /// <summary>
    /// Runs a confirmed runtime upgrade under a writable usage handle: check, convert if needed,
    /// check again. Progress is reported as steps 0 through 3 of 3. Converter problems become
    /// warnings rather than exceptions, and the second check decides whether the project can open
    /// afterwards.
    /// </summary>
    public ProjectUpgradePerformResult UpgradeProject(
        string projectPath,
        bool confirmProjectUpgrade,
        bool force = false,
        bool keepTemporaryProjectOnError = false,
        bool ignoreValidationErrors = false,
        bool forceRealWebProjectBaseFolder = true,
        IProgress<ModelContextProtocol.ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // The confirmation gate runs before the root is resolved, so nothing is touched without
        // confirmProjectUpgrade.
        if (!confirmProjectUpgrade)
        {
            throw new InvalidOperationException("Projekt-Upgrade verändert Projektdateien und nutzt den Runtime-Konverter. Setzen Sie confirmProjectUpgrade=true.");
        }

        DirectoryInfo projectRoot = ResolveProjectRootWithoutUpgradeGuard(projectPath);
        List<string> warnings = [];
        ProjectUpgradeCheckInfo? upgradeCheck = null;
        ProjectUpgradeCheckInfo? upgradeAfter = null;
        string upgradePath = "none";
        WebProjectUpgradePerformResult? upgradeResult = null;
        bool runtimeUpgradeApplied = false;

        // The handle covers both checks and the conversion, and is released before the project
        // info is read below.
        using (AcquireProjectUsageHandle(projectRoot, ReadOnlyMode.None))
        {
            ReportProgress(progress, 0, 3, "Prüfe Projekt-Upgrade-Bedarf.");
            // The first check honours force; the re-check below always passes force false so it
            // reports the need that actually remains.
            WebProjectUpgradeCheckResult upgradeResultCheck = RunProjectUpgradeCheck(projectRoot.FullName, force);
            upgradeCheck = MapProjectUpgradeCheckInfo(upgradeResultCheck);

            // Throwing inside the using still releases the usage handle.
            if (upgradeResultCheck.NeedUpgrade && !upgradeResultCheck.AllowUpgrade)
            {
                throw new InvalidOperationException($"Das Projekt „{projectRoot.FullName}“ meldet Upgrade-Bedarf, erlaubt aber kein automatisches Upgrade.");
            }

            if (upgradeResultCheck.NeedUpgrade)
            {
                runtimeUpgradeApplied = true;
                // The reported path label follows the check's legacy flag; it stays "none" when no
                // upgrade ran.
                upgradePath = upgradeResultCheck.NeedLegacyConverter
                    ? "legacy_external_process"
                    : "linked_new_converter_runtime";

                ReportProgress(
                    progress,
                    1,
                    3,
                    upgradeResultCheck.NeedLegacyConverter
                        ? "Starte Legacy-Konverter über dynamisches Upgrade-Modul."
                        : "Starte verlinkten NewConverterRuntime-Konverter.");

                upgradeResult = PerformProjectUpgrade(
                    projectRoot.FullName,
                    upgradeResultCheck,
                    force,
                    keepTemporaryProjectOnError,
                    ignoreValidationErrors,
                    forceRealWebProjectBaseFolder,
                    progress,
                    cancellationToken);

                // A failed conversion is not thrown; the warning points to the detail fields, and
                // the re-check below reports the resulting state.
                if (!WebProjectUpgradePerformResultExtensions.DidSucceed(upgradeResult))
                {
                    warnings.Add("Der Runtime-Konverter meldet Fehler, Warnungen oder Ausnahmen. Prüfen Sie upgrade.messages, upgrade.exceptions und ggf. upgrade.external_process.");
                }
            }

            ReportProgress(progress, 2, 3, "Prüfe Projekt-Upgrade-Status nach dem Lauf.");
            WebProjectUpgradeCheckResult upgradeResultAfter = RunProjectUpgradeCheck(projectRoot.FullName, force: false);
            upgradeAfter = MapProjectUpgradeCheckInfo(upgradeResultAfter);

            if (upgradeResultAfter.NeedUpgrade)
            {
                warnings.Add("Nach dem Upgrade-Lauf meldet der Runtime-Check weiterhin Upgrade-Bedarf. Normale Projekttools können das Projekt ggf. weiterhin nicht öffnen.");
            }
        }

        // Reads project info only when the after-check allows it; the result may be null, and
        // problems are added to warnings.
        ProjectInfo? projectInfo = TryReadProjectInfoIfOpenable(projectRoot.FullName, upgradeAfter, warnings);

        ReportProgress(progress, 3, 3, "Projekt-Upgrade-Werkzeug abgeschlossen.");

        string[] refreshedLayerIds = runtimeUpgradeApplied
            ? ["ProjectRuntime"]
            : Array.Empty<string>();

        // The spread adds the dependency/build hint only when a conversion actually ran.
        return new ProjectUpgradePerformResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_project_upgrade",
                "Performs a confirmed NorvoFen project runtime upgrade using the same converter paths as GUI/Scheduler flows.",
                [
                    upgradeAfter.CanOpenWithCurrentRuntime
                        ? "Call zp_project_info or narrower project tools to inspect the upgraded project."
                        : "Call zp_project_upgrade_check and inspect upgrade warnings before retrying normal project tools.",
                    ..runtimeUpgradeApplied
                        ? ["Call zp_project_dependency_status_get and zp_build_website when rendered output should be refreshed after the upgrade."]
                        : Array.Empty<string>()
                ],
                [
                    "zp_project_upgrade_check",
                    "zp_project_dependency_status_get",
                    "zp_build_website",
                    "zp_project_info",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                ],
                [
                    "Requires confirmProjectUpgrade=true.",
                    "The runtime converter can create and use internal temporary backups/revert state, but this tool does not create a separate MCP ZIP backup because outdated projects may not open before upgrade.",
                    "Legacy converter runs can download and execute the dynamic upgrade module.",
                    "It does not build, publish, or upload after upgrading."
                ],
                false),
            new AutomationMutationInfo(
                "upgrade_project",
                runtimeUpgradeApplied,
                refreshedLayerIds,
                warnings,
                null),
            projectRoot.FullName,
            projectInfo,
            upgradeCheck,
            upgradeAfter,
            MapProjectUpgradePerformInfo(runtimeUpgradeApplied, upgradeResult, upgradePath, force, forceRealWebProjectBaseFolder, keepTemporaryProjectOnError, ignoreValidationErrors),
            warnings);
    }

    /// <summary>
    /// Checks the widget cap, 1 to 10000, before opening the project, so a bad value never opens
    /// it. The project is opened read-only with a full load. InspectProjectDependencies fills the
    /// summary, the current and shared layout states and at most maxWidgets widget entries.
    /// </summary>
    public ProjectDependencyStatusResult GetProjectDependencyStatus(string projectPath, int maxWidgets = 200)
    {
        if (maxWidgets is < 1 or > 10000)
        {
            throw new ArgumentOutOfRangeException(nameof(maxWidgets), maxWidgets, "maxWidgets muss zwischen 1 und 10000 liegen.");
        }

        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, fullLoad: true, (project, resolvedProjectPath) =>
        {
            List<string> warnings = [];
            ProjectDependencyStatusInspection inspection = InspectProjectDependencies(project, warnings, maxWidgets);

            return new ProjectDependencyStatusResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_dependency_status_get",
                    "Inspects the currently selected layout, shared layout, and globally installed widget folders for incomplete local dependency content.",
                    [
                        inspection.Summary.NeedsDependencyDownload
                            ? "Use zp_project_dependency_repair or the normal GUI/Scheduler dependency download flow before build/publish."
                            : "No incomplete layout/widget dependency folders were detected by this local check.",
                        "Call zp_build_website after dependency repairs when generated output should be refreshed."
                    ],
                    [
                        "zp_project_info",
                        "zp_project_layout_get",
                        "zp_article_styles_list",
                        "zp_build_website",
                        "zp_error_diagnose",
                        "zp_usage_guide"
                    ],
                    [
                        "This is a local filesystem/runtime inspection only; it does not contact Zeta servers and does not download dependencies.",
                        "Widget detection reports incomplete global widget folders; it does not prove that every project article style can render successfully.",
                        "Projects that require an upgrade must pass zp_project_upgrade_check and an upgrade flow before this tool can open them."
                    ],
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                inspection.Summary,
                inspection.CurrentLayout,
                inspection.SharedLayout,
                inspection.ReturnedWidgets,
                warnings);
        });
    }

    /// <summary>
    /// Downloads missing layout and widget content after explicit confirmation. At least one repair
    /// target must be enabled. The steps run in order: current layout, shared layout, widgets, then
    /// a fresh status check. Each step reports success as a completed action and failure text as
    /// warnings, so one failing target does not stop the others.
    /// </summary>
    public ProjectDependencyRepairResult RepairProjectDependencies(
        string projectPath,
        bool confirmDependencyDownload,
        bool repairCurrentLayout = true,
        bool repairSharedLayout = true,
        bool repairWidgets = true,
        IProgress<ModelContextProtocol.ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        if (!confirmDependencyDownload)
        {
            throw new InvalidOperationException("Dependency-Reparatur kontaktiert Zeta-Server und kann lokale Layout-/Widget-Ordner ersetzen. Setzen Sie confirmDependencyDownload=true.");
        }

        if (!repairCurrentLayout && !repairSharedLayout && !repairWidgets)
        {
            throw new ArgumentException("Mindestens einer der Parameter repairCurrentLayout, repairSharedLayout oder repairWidgets muss true sein.");
        }

        return OpenProject(projectPath, ReadOnlyMode.None, fullLoad: true, (project, resolvedProjectPath) =>
        {
            List<string> warnings = [];
            List<string> completedActions = [];
            // The enabled flag is passed in, so disabled targets are handled inside
            // TryRepairProjectLayout and may leave the result null. AddCompletedActionOnResult
            // records the outcome of each step.
            ProjectDependencyDownloadResultInfo? currentLayoutResult = TryRepairProjectLayout(
                project,
                warnings,
                "Aktuelles Projektlayout",
                repairCurrentLayout,
                AddCompletedActionOnResult,
                cancellationToken);
            ProjectDependencyDownloadResultInfo? sharedLayoutResult = TryRepairProjectLayout(
                project,
                warnings,
                "Globales Multilinglayout",
                repairSharedLayout,
                AddCompletedActionOnResult,
                cancellationToken,
                isSharedLayout: true);

            ProjectDependencyDownloadResultInfo? widgetsResult = null;

            if (repairWidgets)
            {
                // Widget progress is reported as steps 0 and 1 of 2, and only when repairWidgets
                // is set.
                ReportProgress(progress, 0, 2, "Lade Widget-Abhängigkeiten.");
                try
                {
                    // The publish cache is cleared right after the download, so later publish
                    // steps pick up the new widget folders.
                    LayoutDownloadResult result = FullDownloadContentController.ForceDownloadAllMissingWidgets(project);
                    PublishFileOperationManager.ClearCacheAll(project);
                    widgetsResult = MapProjectDependencyDownloadResult(result);
                    warnings.AddRange(result.ErrorMessages);

                    if (result.DidSucceed)
                    {
                        completedActions.Add("Globale fehlende Widgets geladen");
                    }
                    else if (ZetaStringExtensions.IsNotNullOrEmpty(result.MessageText))
                    {
                        result.MessageText.SimpleTextToStringList(warnings, removeEmptyLines: true);
                    }
                }
                catch (Exception ex) when (IsDependencyRepairNonBlockingException(ex))
                {
                    warnings.Add($"Widget-Downloader meldete {ex.GetType().Name}: {ex.Message}");
                }

                ReportProgress(progress, 1, 2, "Widget-Abhängigkeiten verarbeitet.");
            }

            // The status is re-read through the public status method with the default widget cap
            // of 200. Its NeedsDependencyDownload value chooses both the next-step hint and the
            // final refreshed-layer id.
            ProjectDependencyStatusResult statusAfter = GetProjectDependencyStatus(resolvedProjectPath);
            CacheRefreshInfo refresh = new("package_cache", NoDataMode, RefreshDiskState, RepairDependencyCacheDetails());

            return new ProjectDependencyRepairResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_project_dependency_repair",
                    "Use this result to see which project dependency repairs were attempted and whether incomplete content remains.",
                    [
                        statusAfter.Summary.NeedsDependencyDownload
                            ? "Dependencies are still reported incomplete; inspect warnings and retry only after fixing access or input drive availability."
                            : "Call zp_build_website only when generated output should be refreshed.",
                        "Use Zeta Layout IDs for future Zeta Layout downloads; do not invent package IDs."
                    ],
                    [
                        "zp_project_dependency_status_get",
                        "zp_layouts_list",
                        "zp_build_website",
                        "zp_error_diagnose",
                        "zp_usage_guide"
                    ],
                    new[]
                    {
                        "This tool can replace the local current layout, shared multilingual layout, and incomplete global widget folders.",
                        "Successful dependency repair does not automatically rebuild HTML.",
                        "Graphical user interaction and GUI time tracking are hard-disabled by AutomationServer for these operations."
                    }),
                new AutomationMutationInfo(
                    "repair_project_dependencies",
                    true,
                    new[]
                    {
                        "Layout/Current",
                        "Layout/Shared",
                        "Widgets/Backward",
                        statusAfter.Summary.NeedsDependencyDownload ? "DependenciesRemainIncomplete" : "DependenciesRefreshed"
                    },
                    warnings,
                    null),
                BuildProjectInfo(project, resolvedProjectPath),
                new ProjectDependencyRepairOptionsInfo(
                    repairCurrentLayout,
                    repairSharedLayout,
                    repairWidgets,
                    true,
                    "ArticleStylesResolution"),
                currentLayoutResult,
                sharedLayoutResult,
                widgetsResult,
                statusAfter,
                refresh,
                completedActions,
                warnings);

            // Local function that captures completedActions and warnings. On success it records
            // the action name. Otherwise it splits the result's message into non-empty lines and
            // appends them to warnings, and an empty message adds nothing.
            void AddCompletedActionOnResult(LayoutDownloadResult result, string actionName)
            {
                if (result.DidSucceed)
                {
                    completedActions.Add(actionName);
                }
                else if (ZetaStringExtensions.IsNotNullOrEmpty(result.MessageText))
                {
                    result.MessageText.SimpleTextToStringList(warnings, removeEmptyLines: true);
                }
            }
        });
    }

    /// <summary>
    /// Resolves a project root with no upgrade check, so outdated projects can still be checked or
    /// upgraded. A blank path throws an argument error; otherwise the trimmed path must pass
    /// IsValidWebPath before ResolveProjectRoot maps it to the root directory.
    /// </summary>
    private static DirectoryInfo ResolveProjectRootWithoutUpgradeGuard(string projectPath)
    {
        if (string.IsNullOrWhiteSpace(projectPath))
        {
            throw new ArgumentException("Ein Projektpfad muss angegeben werden.", nameof(projectPath));
        }

        ZspFileOrDirectoryInfo path = new(projectPath.Trim());
        WebProjectHelper webProjectHelper = new();
        if (!webProjectHelper.IsValidWebPath(path))
        {
            throw new InvalidOperationException($"Der Pfad „{projectPath}“ ist kein gültiger NorvoFen-Projektpfad.");
        }

        return ResolveProjectRoot(path);
    }
}
