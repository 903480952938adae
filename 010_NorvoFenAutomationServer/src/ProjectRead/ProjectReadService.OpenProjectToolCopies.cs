/*
 * Implements four mutating automation tools on the project service: article field values, page CSS
 * settings, layout logo import and dependency repair. Each tool runs its body through
 * TrackServiceCall, keyed by its arguments, with dictionaries and arrays serialized to JSON. The
 * body receives the loaded project and its resolved path. Each body collects changedEntries and
 * warnings while it mutates. Article and page-layout changes are persisted and their page marked
 * dirty only when something changed. Every tool returns discovery metadata, an
 * AutomationMutationInfo, project info and a re-read of the affected state.
 */
using System.Drawing;
using System.Text.Json;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.RuntimeBusinessLogic.Webbing.Widgets;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.Collections;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Models;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.LicensingV17.Exceptions;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.Images;
using ZetaShortPaths;
using ModelContextProtocol;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Applies raw string values to one article's fields in two passes: first the values
    /// dictionary, where a null value deletes the field, then removeFieldNames. Because removals
    /// run second, a field that is both set and listed for removal ends up removed. Nothing is
    /// validated or stored unless at least one field actually changed.
    /// </summary>
    public ArticleValuesMutationResult ArticleUpdateValues(
        int articleId,
        Dictionary<string, string>? values,
        bool allowUnknownFields,
        string[]? removeFieldNames)
         => TrackServiceCall(nameof(ArticleUpdateValues), BuildCacheKeyForProject("article-update-values", 0,
             "allowUnknownFields", allowUnknownFields,
             "articleId", articleId,
             "removeFieldNames", JsonSerializer.Serialize(removeFieldNames),
             "values", JsonSerializer.Serialize(values)), (project, resolvedProjectPath) =>
         {
             // The page is resolved from the article's own PageID, so the caller never supplies a
             // page id; it is needed for the dirty marking and the page info in the result.
             WebArticle article = GetArticle(project, articleId, "articleId");
             WebPage page = GetNormalPage(project, article.PageID, "articleId");
             IReadOnlyList<ArticleFieldDefinitionInfo> definitions = GetArticleFieldDefinitions(article);
             // Field names from the article's definitions form a case-insensitive set, with null
             // or empty names dropped. For example, a definition named "Title" also accepts
             // "title" or "TITLE".
             HashSet<string> allowedFieldNames = definitions
                 .Select(field => field.Name)
                 .Where(fieldName => !string.IsNullOrEmpty(fieldName))
                 .Select(fieldName => fieldName!)
                 .ToHashSet(StringComparer.OrdinalIgnoreCase);
             List<string> changedEntries = new();
             List<string> warnings = new();
             if (values != null && values.Count > 0)
             {
                 // The HTML guidance warnings are computed once over every supplied value before
                 // any field is touched, so they appear even if no value ends up differing from
                 // the stored one.
                 AddHtmlMutationGuidanceWarnings(warnings, values.Values.ToArray());
             }

             if (values != null && values.Count > 0)
             {
                 // The value is typed string? because a null entry is a removal request rather
                 // than a value to store.
                 foreach ((string rawFieldName, string? value) in values)
                 {
                     string fieldName = NormalizeRequired(rawFieldName, "values");
                     // The allow-check runs before any lookup or write for this field. Fields
                     // earlier in the loop may already be changed in memory when a later field
                     // fails it, but validation and storage only happen after both loops finish.
                     EnsureArticleFieldAllowed(fieldName, allowedFieldNames, allowUnknownFields);

                     if (value == null)
                     {
                         // Removing a field that is not present is a no-op and produces no change
                         // entry.
                         if (article.Values.ContainsKey(fieldName))
                         {
                             article.Values.Remove(fieldName);
                             changedEntries.Add($"FieldValues.{fieldName}");
                         }

                         continue;
                     }

                     // The stored value is compared as a string with ordinal inequality. A stored
                     // "10" against an incoming "10" is left alone, while "10" against "10.0" or
                     // "Abc" against "abc" is written and recorded.
                     string? currentValue = article.Values[fieldName]?.ToString();
                     if (currentValue != value)
                     {
                         article.Values[fieldName] = value;
                         changedEntries.Add($"FieldValues.{fieldName}");
                     }
                 }
             }

             // Removal names go through the same normalization and allow-check as the values keys,
             // with "removeFieldNames" reported as the argument name.
             if (removeFieldNames != null && removeFieldNames.Length > 0)
             {
                 foreach (string rawFieldName in removeFieldNames)
                 {
                     string fieldName = NormalizeRequired(rawFieldName, "removeFieldNames");
                     EnsureArticleFieldAllowed(fieldName, allowedFieldNames, allowUnknownFields);

                     if (article.Values.ContainsKey(fieldName))
                     {
                         article.Values.Remove(fieldName);
                         changedEntries.Add($"FieldValues.{fieldName}");
                     }
                 }
             }

             // Validation and storage are skipped for a call that changed nothing, so repeating an
             // identical request leaves the stored article untouched.
             if (changedEntries.Count > 0)
             {
                 article.Validate(true);
                 article.Store(CreateStoreInformation());
             }

             // Refresh info exists only when something changed. The last argument is true when any
             // supplied value contains an h1 or an img element. A null values dictionary makes
             // that expression null, which compares unequal to true and so passes false.
             AutomationMutationRefreshInfo? refreshInfo = changedEntries.Count > 0
                 ? MarkPageDirtyForAutomation(
                     project,
                     page,
                     "Artikel-Feldwerte wurden per AutomationServer geändert.",
                     warnings,
                     values?.Values.Any(value => ContainsHtmlH1Element(value) || ContainsHtmlImageElement(value)) == true)
                 : null;

             // Definitions and values are re-read after the mutation so the result reflects the
             // article as now held, not the request.
             IReadOnlyList<ArticleFieldDefinitionInfo> updatedDefinitions = GetArticleFieldDefinitions(article);
             IReadOnlyList<ArticleFieldValueInfo> updatedValues = GetArticleFieldValues(article);

             // Distinct collapses duplicate entries, for example "FieldValues.Note" recorded once
             // when set in values and again when removed through removeFieldNames.
             return new ArticleValuesMutationResult(
                 AutomationServerDiscovery.CreateMetadata(
                     "zp_article_values_update",
                     "The requested raw article field values were updated. Omitted values were left unchanged; null values and removeFieldNames remove fields.",
                     new[] { "Call zp_article_values_get to verify the field payload.", "Call zp_page_articles_list if article metadata also needs to be refreshed." },
                     new[] { "zp_article_values_get", "zp_page_articles_list", "zp_article_update", "zp_usage_guide" },
                     new[] { "This tool writes raw string field values. It does not validate specialized widget-specific compound formats beyond optional field-name checks." }),
                 new AutomationMutationInfo(
                     "update_article_values",
                     changedEntries.Count > 0,
                     changedEntries.Distinct().ToArray(),
                     warnings,
                     refreshInfo),
                 BuildProjectInfo(project, resolvedProjectPath),
                 ToPageInfo(page),
                 ToArticleInfo(article),
                 updatedDefinitions.Count,
                 updatedDefinitions,
                 updatedValues.Count,
                 updatedValues);
         });
    /// <summary>
    /// Updates page-level CssClass/InlineCss and per-area CSS class and inline CSS for a page or
    /// project folder. Page-level and area-level changes are gathered into one changedEntries list,
    /// which decides whether the dynamic settings are stored and the page is marked dirty.
    /// </summary>
    public PageLayoutSettingsMutationResult PageLayoutSettingsUpdate(
        int pageId,
        string? cssClass,
        string? inlineCss,
        Dictionary<string, string>? areaCssClasses,
        Dictionary<string, string>? areaInlineCss)
         => TrackServiceCall(nameof(PageLayoutSettingsUpdate), BuildCacheKeyForProject("page-layout-settings-update", 0,
             "areaCssClasses", JsonSerializer.Serialize(areaCssClasses),
             "areaInlineCss", JsonSerializer.Serialize(areaInlineCss),
             "cssClass", cssClass,
             "inlineCss", inlineCss,
             "pageId", pageId), (project, resolvedProjectPath) =>
         {
             WebPage page = GetPageOrProjectFolder(project, pageId, "pageId");
             List<string> changedEntries = new();

             // The page is viewed through ICssProps, and the getter/setter lambdas below read and
             // write the page's CSS properties through that interface.
             ICssProps cssProps = page;
             // Per the returned metadata, an omitted (null) argument leaves the setting unchanged
             // and an empty string clears it. The helper adds the label to changedEntries when it
             // writes.
             SetOptionalStringIfChanged(
                 changedEntries,
                 "CssClass",
                 () => cssProps.CssClass,
                 value => cssProps.CssClass = value,
                 cssClass);
             SetOptionalStringIfChanged(
                 changedEntries,
                 "InlineCss",
                 () => cssProps.InlineCss,
                 value => cssProps.InlineCss = value,
                 inlineCss);

             // One helper serves both area dictionaries and receives the matching page getter and
             // setter as delegates, so class and inline CSS share the same compare-and-record
             // logic under different entry labels.
             ApplyAreaLayoutSettingUpdates(page, areaCssClasses, "AreaCssClass", page.GetAreaCssClass, page.SetAreaCssClass, changedEntries);
             ApplyAreaLayoutSettingUpdates(page, areaInlineCss, "AreaInlineCss", page.GetAreaInlineCss, page.SetAreaInlineCss, changedEntries);

             // StoreDynamicSettingsToDB runs once after all page and area updates, and only if any
             // of them changed.
             if (changedEntries.Count > 0)
             {
                 page.StoreDynamicSettingsToDB();
             }

             // No warnings list is passed here, and the mutation info below reports an empty
             // warnings array, since this tool gathers none.
             AutomationMutationRefreshInfo? refreshInfo = changedEntries.Count > 0
                 ? MarkPageDirtyForAutomation(project, page, "Seiten-Layout-Einstellungen wurden per AutomationServer geändert.", null)
                 : null;
             // Area settings are re-read after storing so the result shows the values now held on
             // the page.
             IReadOnlyList<PageAreaLayoutSettingsInfo> areas = GetPageAreaLayoutSettings(page);

             return new PageLayoutSettingsMutationResult(
                 AutomationServerDiscovery.CreateMetadata(
                     "zp_page_layout_settings_update",
                     "The requested page-level or area-level CSS settings were updated. Omitted optional fields were left unchanged.",
                     new[] { "Call zp_page_layout_settings_get to re-read stored CSS settings.", "Call zp_build_website afterwards when generated output should reflect changed styling metadata." },
                     new[] { "zp_page_layout_settings_get", "zp_page_areas_list", "zp_pages_list", "zp_build_website", "zp_usage_guide" },
                     new[] { "Empty string values clear the corresponding DynamicSettings entry. This tool does not validate CSS syntax, build output, or publish." }),
                 new AutomationMutationInfo("update_page_layout_settings", changedEntries.Count > 0, changedEntries.Distinct().ToArray(), Array.Empty<string>(), refreshInfo),
                 BuildProjectInfo(project, resolvedProjectPath),
                 ToPageInfo(page),
                 GetPageCssInfo(page),
                 areas.Count,
                 areas);
         });

    /// <summary>
    /// Copies a local web-ready image into the active layout variant as the given logo and writes
    /// the target display size. The logo item is checked, the image type is checked and the size is
    /// validated before the layout or variant is modified. A protected variant is first replaced by
    /// an automatic editable copy.
    /// </summary>
    public ProjectLogoImportResult ProjectLogoImport(
        string sourceFilePath,
        string? logoUniqueId,
        int? targetWidth,
        int? targetHeight,
        bool? showLogo)
         => TrackServiceCall(nameof(ProjectLogoImport), BuildCacheKeyForProject("project-logo-import", 0,
             "logoUniqueId", logoUniqueId,
             "showLogo", showLogo,
             "sourceFilePath", sourceFilePath,
             "targetHeight", targetHeight,
             "targetWidth", targetWidth), (project, resolvedProjectPath) =>
         {
             // The logo info is resolved from the project first; a missing layout item aborts
             // before any file type or size work.
             FileInfo sourceFile = ResolveExistingFile(sourceFilePath, "sourceFilePath");
             string resolvedLogoUniqueId = ResolveLogoUniqueId(logoUniqueId);
             ProjectLogoInfo logoInfo = ToProjectLogoInfo(project, resolvedLogoUniqueId);
             if (!logoInfo.LayoutItemFound)
             {
                 throw new InvalidOperationException($"Logo-Konfiguration „{resolvedLogoUniqueId}“ wurde im Layout nicht gefunden.");
             }

             // SVG is accepted only when the logo info allows it, and the error message states the
             // allowed extensions for the case in effect.
             if (!ProducerImageHelper.IsProcessableImageFilePath(sourceFile.FullName, logoInfo.AllowSvg))
             {
                 throw new InvalidOperationException(logoInfo.AllowSvg
                     ? "Die Quelldatei muss eine webfähige Bilddatei sein (.jpg, .jpeg, .png, .gif, .webp oder .svg)."
                     : "Die Quelldatei muss eine webfähige Raster-Bilddatei sein (.jpg, .jpeg, .png, .gif oder .webp). SVG ist für dieses Layout-Logo nicht erlaubt.");
             }

             List<string> warnings = new();
             List<string> changedEntries = new();
             // Size pipeline: read the real image size, derive the target size (which may add
             // warnings, e.g. when only one dimension is given), validate it against the logo
             // limits, then add import warnings comparing source and target. Validation precedes
             // every write, so an invalid size leaves layout and variant unchanged.
             Size sourceSize = GetProjectLogoSourceSize(sourceFile);
             Size targetSize = ResolveProjectLogoTargetSize(logoInfo, sourceSize, targetWidth, targetHeight, warnings);
             ValidateProjectLogoTargetSize(logoInfo, targetSize);
             AddProjectLogoImportWarnings(sourceSize, targetSize, warnings);

             Layout layout = project.GetLayout(false) ?? throw new InvalidOperationException("Das aktuelle Layout konnte nicht geladen werden.");
             LayoutVariant variant = project.GetVariant(false) ?? throw new InvalidOperationException("Die aktuelle Layout-Variante konnte nicht geladen werden.");
             DirectoryInfo? automaticVariantFolder = null;
             // When a normal user may not edit the variant, an automatic variant is recorded under
             // the project's "layouts" folder, created if missing. The in-memory variant is then
             // reloaded from it, so all writes below land in the editable copy.
             if (!variant.CanNormalUserEdit(layout))
             {
                 automaticVariantFolder = LayoutVariantController.RecordAutomaticVariant(
                     layout,
                     variant,
                     project.BaseFolderPath.CombineDirectory("layouts").CheckCreate());
                 variant.Load(automaticVariantFolder);
             }

             // The item is detected again on the loaded layout object because the size and file
             // writes below need the configuration item itself, not just the logo info.
             LayoutConfigurationItem? logoItem = LayoutReadWriteImageHelper.DetectItem(layout, resolvedLogoUniqueId, true);
             if (logoItem is null)
             {
                 throw new InvalidOperationException($"Logo-Konfiguration „{resolvedLogoUniqueId}“ wurde im Layout nicht gefunden.");
             }

             LayoutItemReadWriterHelperController readWriter = new(layout, variant);
             // Width and height are written to the layout items named by the logo item's
             // widthUniqueID and heightUniqueID properties. "LogoSize" is recorded even when the
             // size equals the stored one.
             readWriter.SetItemToLayout(logoItem.GetAdditionalPropertyByName("widthUniqueID"), targetSize.Width, false);
             readWriter.SetItemToLayout(logoItem.GetAdditionalPropertyByName("heightUniqueID"), targetSize.Height, false);
             changedEntries.Add("LogoSize");

             LayoutVariantGetValueInfo valueInfo = new() { ItemUniqueID = logoItem.UniqueID, Layout = layout };
             LayoutVariantValue variantValue = variant.GetValue(valueInfo);
             LayoutLogoModel? currentLogo = LayoutLogoController.GetLogo(layout, variant, resolvedLogoUniqueId);
             // If the current logo already points at the same file (case-insensitive full path),
             // the stored file name is reused instead of copying again. Otherwise the image is
             // copied into the variant under the source's file name without extension, and the
             // returned name becomes the variant value.
             string storedFileName = currentLogo is not null && currentLogo.FilePath.FullName.EqualsNoCase(sourceFile.FullName)
                 ? variantValue.Value
                 : LayoutLogoController.DoCopyImage(layout, variant, sourceFile.FullName, Path.GetFileNameWithoutExtension(sourceFile.FullName));
             variantValue.Value = storedFileName;
             changedEntries.Add("LogoFile");

             // The edit permission is checked again before Store, after any switch to an automatic
             // variant, so storing never goes past a protected variant.
             variant.CheckThrowCanNormalUserEdit(layout);
             variant.Store();

             // The project's layout settings are pointed at the new variant folder and stored, so
             // the project uses the automatic copy from now on.
             if (automaticVariantFolder != null)
             {
                 project.SettingsLayout.VariantFolderName = automaticVariantFolder.Name;
                 project.SettingsLayout.Store();
                 changedEntries.Add("LayoutVariant");
             }

             // showLogo is nullable and is passed with the "show_web_logo" attribute name to the
             // branding helper, which records its own change entry.
             SetGlobalBooleanBrandingAttributeIfProvided(project, "show_web_logo", showLogo, changedEntries);
             RefreshProjectAfterLogoImport(project);
             AddProjectAgentInstructionsMutationWarning(project, warnings);

             // Unlike the other tools, the refresh info is built directly with an empty page-id
             // array, and its message states that all pages were marked changed for preview and
             // output.
             AutomationMutationRefreshInfo refreshInfo = new(
                 true,
                 true,
                 Array.Empty<int>(),
                 true,
                 true,
                 BuildPreviewRecommendedTools,
                 "Alle Seiten wurden für Preview/Output als geändert markiert. Starte zp_build_website und prüfe das Logo bei Bedarf mit zp_preview_smoke.");
             // Logo info is read again after the project refresh so the result reports the final
             // stored file path.
             ProjectLogoInfo updatedLogoInfo = ToProjectLogoInfo(project, resolvedLogoUniqueId);

             return new ProjectLogoImportResult(
                 AutomationServerDiscovery.CreateMetadata(
                     "zp_project_logo_import",
                     "A local web-ready logo image was copied into the active layout variant and the stored display size was updated.",
                     new[] { "Call zp_project_logo_get to re-read the final logo metadata.", "Call zp_project_branding_update when other branding text/visibility values should change.", "Call zp_build_website afterwards when generated output should reflect the new logo." },
                     new[] { "zp_project_logo_get", "zp_project_favicons_get", "zp_project_branding_get", "zp_project_branding_update", "zp_project_backup_create", "zp_build_website", "zp_usage_guide" },
                     new[] { "The source file must already be a web-ready image; this tool does not crop, physically resize, or convert it.", "If the selected layout variant is protected, an automatic editable variant is created like the UI does.", "Build and publish remain separate explicit tools." }),
                 new AutomationMutationInfo("import_project_logo", true, changedEntries.Distinct().ToArray(), warnings, refreshInfo),
                 BuildProjectInfo(project, resolvedProjectPath),
                 new ProjectLogoImportInfo(
                     sourceFile.FullName,
                     sourceSize.Width,
                     sourceSize.Height,
                     targetSize.Width,
                     targetSize.Height,
                     updatedLogoInfo.FilePath,
                     automaticVariantFolder != null,
                     showLogo),
                 updatedLogoInfo);
         });

    /// <summary>
    /// Optionally downloads shared-layout, current-layout and widget dependencies, bracketed by a
    /// dependency inspection before and after. Progress is reported per step, and cancellation is
    /// observed at each report.
    /// </summary>
    public ProjectDependencyRepairResult ProjectDependencyRepair(
        bool repairSharedLayout,
        bool repairCurrentLayout,
        bool repairWidgets,
        IProgress<ProgressNotificationValue>? progress,
        CancellationToken cancellationToken)
         => TrackServiceCall(nameof(ProjectDependencyRepair), BuildCacheKeyForProject("project-dependency-repair", 0,
             "repairCurrentLayout", repairCurrentLayout,
             "repairSharedLayout", repairSharedLayout,
             "repairWidgets", repairWidgets), (project, resolvedProjectPath) =>
         {
             List<string> warnings = new();
             List<ProjectDependencyRepairOperationInfo> operations = new();
             List<string> changedEntries = new();
             // One step per enabled repair plus a final inspection step. With all three flags true
             // totalSteps is 4; with none it is 1, and the run goes straight from step 0 to step
             // 1.
             int totalSteps = (repairSharedLayout ? 1 : 0) + (repairCurrentLayout ? 1 : 0) + (repairWidgets ? 1 : 0) + 1;
             int currentStep = 0;

             // Every progress report first checks cancellation, so cancellation takes effect only
             // at report points. That includes the callbacks passed into the downloads, and a
             // folder already replaced stays replaced.
             void ReportStep(string message)
             {
                 cancellationToken.ThrowIfCancellationRequested();
                 progress?.Report(new ProgressNotificationValue
                 {
                     Progress = currentStep,
                     Total = totalSteps,
                     Message = message
                 });
             }

             ReportStep("Prüfe lokalen Dependency-Status vor der Reparatur.");
             // The pre-repair inspection is kept so its summary and layout states can be returned
             // next to the post-repair ones.
             ProjectDependencyStatusInspection before = InspectProjectDependencies(project, warnings, 200);
             bool dependenciesChanged = false;

             if (repairSharedLayout)
             {
                 // The step counter advances before reporting, so each enabled repair reports its
                 // own index. Download callbacks reuse that index rather than advancing it.
                 currentStep++;
                 ReportStep("Prüfe und lade Shared-Layout-Abhängigkeiten.");
                 Layout sharedLayout = SafeGetSharedLayout(project, warnings);
                 // Every enabled repair's operation is added to the result, whether or not it
                 // changed anything. Only a changed operation adds a change entry and sets
                 // dependenciesChanged.
                 ProjectDependencyRepairOperationInfo operation = DownloadLayoutDependency(
                     project,
                     "shared_layout",
                     sharedLayout,
                     () => ReportStep("Shared-Layout-Abhängigkeiten werden heruntergeladen."));
                 operations.Add(operation);
                 if (operation.Changed)
                 {
                     changedEntries.Add("SharedLayout");
                     dependenciesChanged = true;
                 }
             }

             if (repairCurrentLayout)
             {
                 currentStep++;
                 ReportStep("Prüfe und lade aktuelle Layout-Abhängigkeiten.");
                 Layout currentLayout = SafeGetCurrentLayout(project, warnings);
                 ProjectDependencyRepairOperationInfo operation = DownloadLayoutDependency(
                     project,
                     "current_layout",
                     currentLayout,
                     () => ReportStep("Aktuelle Layout-Abhängigkeiten werden heruntergeladen."));
                 operations.Add(operation);
                 if (operation.Changed)
                 {
                     changedEntries.Add("CurrentLayout");
                     dependenciesChanged = true;
                 }
             }

             if (repairWidgets)
             {
                 currentStep++;
                 ReportStep("Prüfe und lade Widget-Abhängigkeiten.");
                 ProjectDependencyRepairOperationInfo operation = DownloadWidgetDependencies(
                     project,
                     () => ReportStep("Widget-Abhängigkeiten werden heruntergeladen."));
                 operations.Add(operation);
                 if (operation.Changed)
                 {
                     changedEntries.Add("Widgets");
                     dependenciesChanged = true;
                 }
             }

             // The counter jumps to totalSteps so the final inspection always reports progress
             // equal to the total, whichever repairs were skipped.
             currentStep = totalSteps;
             ReportStep("Prüfe lokalen Dependency-Status nach der Reparatur.");
             ProjectDependencyStatusInspection after = InspectProjectDependencies(project, warnings, 200);
             // A post-repair state that still needs downloads adds a warning instead of failing
             // the call.
             if (after.Summary.NeedsDependencyDownload)
             {
                 warnings.Add("Nach der Reparatur wirken weiterhin Abhängigkeiten unvollständig. Prüfen Sie operations und führen Sie ggf. GUI/Scheduler-Reparatur oder einen vollständigen Build aus.");
             }

             // changedEntries needs no Distinct here because each repair adds its label at most
             // once. dependenciesChanged also chooses which build hint appears in the metadata.
             return new ProjectDependencyRepairResult(
                 AutomationServerDiscovery.CreateMetadata(
                     "zp_project_dependency_repair",
                     "Downloads missing or outdated local layout/widget dependencies for a project using the same backend download models as GUI/Scheduler dependency repair flows.",
                     new[]
                     {
                         dependenciesChanged
                             ? "Call zp_build_website with mode=all when generated output should be refreshed after downloaded dependencies."
                             : "No dependency folders were changed; build is only needed if other project changes require it.",
                         "Call zp_project_dependency_status_get to inspect current dependency state later."
                     },
                     new[] { "zp_project_dependency_status_get", "zp_build_website", "zp_build_website_start", "zp_error_diagnose", "zp_usage_guide" },
                     new[] { "This tool can contact Fabrikam servers and replace local global layout/widget folders.", "It repairs dependencies only; it does not perform project runtime upgrades, publish, or render output.", "Cancellation cannot roll back a layout/widget folder that was already replaced." }),
                 new AutomationMutationInfo("repair_project_dependencies", changedEntries.Count > 0, changedEntries, warnings, null),
                 BuildProjectInfo(project, resolvedProjectPath),
                 before.Summary,
                 after.Summary,
                 before.CurrentLayout,
                 after.CurrentLayout,
                 before.SharedLayout,
                 after.SharedLayout,
                 operations,
                 dependenciesChanged);
         });
}
