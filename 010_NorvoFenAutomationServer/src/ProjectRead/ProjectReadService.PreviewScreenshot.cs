/*
 * Runs two diagnostic tools for one project page: an HTML smoke check and a PNG screenshot. Both
 * validate their arguments, then open the project through OpenProjectAsync and set up a local
 * file-based URL environment. They resolve the page and collect log output in an
 * AutomationBuildLogTarget while reporting numbered progress steps. A render or engine error other
 * than cancellation is caught and turned into a warning, so the call still returns a result with
 * success=false and a log excerpt. Cancellation is rethrown. SettingsDynamic is flushed in a
 * finally block after the render attempt. Each result also carries the name of a background-job
 * tool that runs the same work.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZetaShortPaths;
using ModelContextProtocol;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// success is true only when the build threw nothing, the HTML file exists and no local
    /// reference is missing. Heading warnings are reported but do not affect success. Progress
    /// counts 3 steps with a build and 2 without.
    /// </summary>
    public async Task<PreviewSmokeResult> CheckPreviewSmoke(
        string projectPath,
        int? pageId = null,
        string outputFlavor = nameof(OutputFlavor.Preview),
        bool allowBuild = true,
        int maxMissingReferences = 50,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // The bounds are inclusive (0 and 10000 are accepted), and the check runs before the
        // project is opened.
        if (maxMissingReferences is < 0 or > 10000)
        {
            throw new ArgumentOutOfRangeException(nameof(maxMissingReferences), maxMissingReferences, "maxMissingReferences muss zwischen 0 und 10000 liegen.");
        }

        // The flavor is parsed before the project is opened, so an invalid value fails early. The
        // start time and the stopwatch therefore include project opening in DurationMs.
        OutputFlavor flavor = ParseConcreteOutputFlavor(outputFlavor, nameof(outputFlavor));
        DateTime started = DateTime.UtcNow;
        Stopwatch stopwatch = Stopwatch.StartNew();
        progress?.Report(new ProgressNotificationValue
        {
            Progress = 0,
            Total = allowBuild ? 3 : 2,
            Message = "Preview-Smoke: Projekt wird geöffnet."
        });

        // The project is opened for writing only when a build is allowed. With allowBuild=false it
        // is opened read-only and only existing output is inspected.
        PreviewSmokeResult result = await OpenProjectAsync(projectPath, allowBuild ? ReadOnlyMode.AllowWrite : ReadOnlyMode.ReadOnly, true, async (project, resolvedProjectPath) =>
        {
            var warnings = new List<string>();
            // The folder environment configured here is reused for the render context, so the
            // build writes into the folders the checks below read from.
            AutomationFolderEnvironment folderEnvironment = ConfigureLocalPreviewUrlEnvironment(project);
            var page = ResolveSmokePage(project, pageId);
            var buildLog = new AutomationBuildLogTarget(progress, cancellationToken, "Preview-Smoke");
            Exception? buildException = null;

            if (allowBuild)
            {
                try
                {
                    progress?.Report(new ProgressNotificationValue
                    {
                        Progress = 1,
                        Total = 3,
                        Message = $"Preview-Smoke: Seite {page.ID} wird gerendert."
                    });
                    var renderContext = CreateAutomationRenderContext(project, folderEnvironment, buildLog);
                    var buildController = new SinglePageBuildController(
                        renderContext,
                        page.ID,
                        flavor,
                        true,
                        null,
                        Array.Empty<FileOperationOriginalType>());

                    await buildController.RunAsync(
                            CreateCancelable(cancellationToken),
                            false,
                            cancellationToken)
                        .ConfigureAwait(false);
                }
                catch (OperationCanceledException)
                {
                    // Cancellation is rethrown so that it aborts the whole call instead of
                    // becoming a warning like other render failures.
                    throw;
                }
                catch (Exception ex)
                {
                    // The build failure is kept only to force success=false. The HTML checks still
                    // run against whatever output file already exists on disk.
                    buildException = ex;
                    buildLog.AddException(ex);
                    warnings.Add($"Rendern der Seite {page.ID} ist fehlgeschlagen: {ex.Message}");
                }
                finally
                {
                    // The flush runs after a successful, failed or cancelled build.
                    project.SettingsDynamic.Flush(false);
                }
            }
            else
            {
                warnings.Add("allowBuild=false; das Tool prüft nur bereits vorhandene HTML-Ausgabe.");
            }

            progress?.Report(new ProgressNotificationValue
            {
                Progress = allowBuild ? 2 : 1,
                Total = allowBuild ? 3 : 2,
                Message = "Preview-Smoke: HTML-Ausgabe wird geprüft."
            });
            // Refresh is needed because FileInfo caches its state. Without it, Exists, Length and
            // LastWriteTimeUtc could reflect the file as it was before the build.
            var htmlFile = ResolvePageOutputFile(project, page, flavor);
            htmlFile.Refresh();
            // A missing file yields an empty string, so the heading analysis and reference check
            // still run and simply find nothing.
            string html = htmlFile.Exists
                ? await File.ReadAllTextAsync(htmlFile.FullName, cancellationToken).ConfigureAwait(false)
                : string.Empty;
            PreviewSmokeHeadingAnalysisInfo headingAnalysis = AnalyzePreviewSmokeHeadings(html, 200);
            // The missing-reference total comes back separately from the returned list (which is
            // bounded by maxMissingReferences), and the result reports both. Only the Preview
            // flavor passes the project's preview page files; other flavors pass null.
            var missingReferences = FindMissingLocalReferences(
                htmlFile,
                GetBaseFolder(project, flavor),
                html,
                maxMissingReferences,
                out int checkedReferenceCount,
                out int missingReferenceCount,
                out bool missingReferencesTruncated,
                flavor == OutputFlavor.Preview ? GetPreviewPageFiles(project) : null);
            // Timing stops here, so building the warnings and the metadata is not counted in
            // DurationMs.
            DateTime finished = DateTime.UtcNow;
            stopwatch.Stop();
            // Example: the build ran without errors and the file exists, but 2 references are
            // missing, so success is false and a warning with the count 2 is added.
            bool success = buildException == null && htmlFile.Exists && missingReferenceCount == 0;

            if (!htmlFile.Exists)
            {
                warnings.Add("Die erwartete HTML-Datei wurde nicht gefunden: " + htmlFile.FullName);
            }

            if (missingReferenceCount > 0)
            {
                warnings.Add($"{missingReferenceCount} lokale src/href-Referenzen der HTML-Datei zeigen auf fehlende Dateien.");
            }

            // Heading warnings are appended after the missing-file and missing-reference warnings,
            // keeping that order in the returned list.
            foreach (string headingWarning in headingAnalysis.Warnings)
            {
                warnings.Add(headingWarning);
            }

            progress?.Report(new ProgressNotificationValue
            {
                Progress = allowBuild ? 3 : 2,
                Total = allowBuild ? 3 : 2,
                Message = success ? "Preview-Smoke: abgeschlossen." : "Preview-Smoke: mit Warnungen oder Fehlern abgeschlossen."
            });

            // The first suggested next step depends on success, so a failed check points the
            // client at the missing references, warnings and log excerpt.
            AutomationToolResultMetadata tool = AutomationServerDiscovery.CreateMetadata(
                "zp_preview_smoke",
                "Renders or inspects one page's local Output/Preview HTML, checks whether its local src/href references resolve on disk, and summarizes the rendered heading structure.",
                new[]
                {
                    success ? "Inspect smoke.html_file_path and smoke.file_url when the page should be opened locally." : "Inspect smoke.missing_local_references, warnings, and log_excerpt before build/publish.",
                    "Inspect smoke.heading_analysis.h1_count and smoke.heading_analysis.headings when heading hierarchy matters; zero or multiple H1 elements are returned as warnings.",
                    "Call zp_project_screenshot_create when a visual PNG check is needed after this HTML smoke check.",
                    "Use zp_preview_smoke_start instead when rendering may exceed the MCP client's per-tool timeout."
                },
                new[]
                {
                    "zp_preview_smoke_start",
                    "zp_project_screenshot_create",
                    "zp_project_content_quality_audit",
                    "zp_article_widget_model_get",
                    "zp_pages_list",
                    "zp_build_website",
                    "zp_link_check",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[]
                {
                    "This tool checks generated local HTML and local file references only; it does not execute JavaScript, validate CSS layout, contact remote HTTP URLs, publish, or upload.",
                    "Heading analysis is structural and based on generated HTML elements; it does not prove the visual hierarchy or template intent.",
                    "allowBuild=true is a writable render operation because it updates build state and local output files.",
                    "It uses file:// base URLs instead of starting the GUI/Task-Bar-Buddy PreviewWebServer."
                },
                false);

            return new PreviewSmokeResult(
                tool,
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                new PreviewSmokeInfo(
                    Success: success,
                    OutputFlavor: flavor.ToString(),
                    AllowBuild: allowBuild,
                    PageId: page.ID,
                    StartedAtUtc: started,
                    FinishedAtUtc: finished,
                    DurationMs: stopwatch.ElapsedMilliseconds,
                    HtmlFilePath: htmlFile.FullName,
                    FileUrl: new Uri(htmlFile.FullName).AbsoluteUri,
                    Exists: htmlFile.Exists,
                    SizeBytes: htmlFile.Exists ? htmlFile.Length : null,
                    LastWriteTimeUtc: htmlFile.Exists ? htmlFile.LastWriteTimeUtc : null,
                    HtmlTitle: ExtractHtmlTitle(html),
                    HeadingAnalysis: headingAnalysis,
                    LocalReferenceCount: checkedReferenceCount,
                    MissingLocalReferenceCount: missingReferenceCount,
                    missingReferences.Count,
                    MissingLocalReferences: missingReferences,
                    MissingLocalReferencesTruncated: missingReferencesTruncated,
                    LogExcerpt: buildLog.GetExcerpt()),
                CreateBackgroundJobAlternative(
                    "zp_preview_smoke_start",
                    "Start the same Preview-Smoke check as a process-local background job and poll zp_automation_job_get until status is final."),
                warnings);
        }).ConfigureAwait(false);

        // The result is awaited with ConfigureAwait(false), so the continuation is not tied to the
        // caller's synchronization context.
        return result;
    }

    /// <summary>
    /// Renders the page (when allowed), has the external engine capture it as a PNG and copies the
    /// image to the target path. It then reads the image's dimensions. success requires that no
    /// exception was caught and that the target PNG exists afterwards.
    /// </summary>
    public async Task<ProjectScreenshotResult> CreateProjectScreenshot(
        string projectPath,
        int? pageId = null,
        string outputFlavor = nameof(OutputFlavor.Output),
        string? outputPngPath = null,
        bool allowBuild = true,
        bool overwriteExisting = false,
        int browserWidth = 1280,
        int browserHeight = 960,
        int sleepSeconds = 3,
        string? webView2RuntimeFolderPath = null,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // All three bounds are inclusive and are checked before the project is opened. For
        // example, 320×240 with sleepSeconds 0 passes, while a width of 319 throws.
        if (browserWidth is < 320 or > 10000)
        {
            throw new ArgumentOutOfRangeException(nameof(browserWidth), browserWidth, "browserWidth muss zwischen 320 und 10000 liegen.");
        }

        if (browserHeight is < 240 or > 10000)
        {
            throw new ArgumentOutOfRangeException(nameof(browserHeight), browserHeight, "browserHeight muss zwischen 240 und 10000 liegen.");
        }

        if (sleepSeconds is < 0 or > 120)
        {
            throw new ArgumentOutOfRangeException(nameof(sleepSeconds), sleepSeconds, "sleepSeconds muss zwischen 0 und 120 liegen.");
        }

        OutputFlavor flavor = ParseConcreteOutputFlavor(outputFlavor, nameof(outputFlavor));
        DateTime started = DateTime.UtcNow;
        Stopwatch stopwatch = Stopwatch.StartNew();
        progress?.Report(new ProgressNotificationValue
        {
            Progress = 0,
            Total = 3,
            Message = "Screenshot: Projekt wird geöffnet."
        });

        // Unlike the smoke check, the project is always opened for writing, even with
        // allowBuild=false.
        ProjectScreenshotResult result = await OpenProjectAsync(projectPath, ReadOnlyMode.AllowWrite, true, async (project, resolvedProjectPath) =>
        {
            var warnings = new List<string>();
            AutomationFolderEnvironment folderEnvironment = ConfigureLocalPreviewUrlEnvironment(project);
            var page = ResolveSmokePage(project, pageId);
            var buildLog = new AutomationBuildLogTarget(progress, cancellationToken, "Screenshot");
            // Both folder lookups may add warnings instead of throwing. A null engine folder only
            // fails later inside the try block, where it becomes a warning.
            DirectoryInfo? screenshotEngineFolder = ResolveScreenshotEngineFolder(folderEnvironment, warnings);
            string? webView2RuntimeFolder = ResolveWebView2RuntimeFolder(webView2RuntimeFolderPath, screenshotEngineFolder, warnings);
            // The target PNG, source HTML path and source URL are resolved before the render, so
            // the result can report them even when the screenshot fails.
            FileInfo targetPngFile = ResolveScreenshotOutputFile(project, page, outputPngPath);
            FileInfo sourceHtmlFile = ResolvePageOutputFile(project, page, flavor);
            string sourceUrl = CreatePageSourceUrl(project, page, flavor);
            string? errorMessage = null;

            // This check sits outside the try block, so an existing target file without
            // overwriteExisting is thrown to the caller instead of being turned into a warning.
            if (targetPngFile.Exists && !overwriteExisting)
            {
                throw new InvalidOperationException("Die Screenshot-Zieldatei „" + targetPngFile.FullName + "“ existiert bereits. Setzen Sie " + nameof(overwriteExisting) + "=true oder wählen Sie " + nameof(outputPngPath) + " anders.");
            }

            try
            {
                progress?.Report(new ProgressNotificationValue
                {
                    Progress = 1,
                    Total = 3,
                    Message = $"Screenshot: Seite {page.ID} wird gerendert und fotografiert."
                });

                // A missing engine folder or a missing zpss.exe throws inside the try block. It is
                // caught below, recorded as the error message and leads to success=false.
                FileInfo? screenshotExe = screenshotEngineFolder?.CombineFile("zpss.exe");
                if (screenshotExe == null || !screenshotExe.Exists)
                {
                    throw new FileNotFoundException("Screenshot-Engine zpss.exe wurde nicht gefunden.", screenshotExe?.FullName);
                }

                targetPngFile.Directory?.Create();

                RenderEngineContext renderContext = CreateAutomationRenderContext(project, folderEnvironment, buildLog);
                var controller = new WebPageImageGenerationController(renderContext);
                // The shared stopwatch is handed to the engine, and the viewport size, wait time,
                // build permission and Preview choice are taken directly from the arguments and
                // the parsed flavor.
                var request = new WebPageImageGenerationInformation
                {
                    Stopwatch = stopwatch,
                    PageIDToPrint = page.ID,
                    BrowserWindowSize = new System.Drawing.Size(browserWidth, browserHeight),
                    SleepSeconds = sleepSeconds,
                    AllowBuild = allowBuild,
                    UsePreview = flavor == OutputFlavor.Preview,
                    Cancelable = CreateCancelable(cancellationToken),
                    ScreenshotEngineExeFolderPath = screenshotEngineFolder,
                    WebView2RuntimeFolderPath = webView2RuntimeFolder,
                    WantHideVerticalScrollbar = true
                };

                // The engine reports a temporary image path. If it is null or the file is absent,
                // an exception is thrown that includes the expected path or "<unbekannt>".
                WebPageImageGenerationResult printResult = await controller.PrintAsync(request, cancellationToken).ConfigureAwait(false);
                if (printResult.ImageFilePath == null || !printResult.ImageFilePath.Exists)
                {
                    throw new InvalidOperationException("Die Screenshot-Engine hat keine PNG-Datei erzeugt. Erwarteter temporärer Pfad: " + (printResult.ImageFilePath?.FullName ?? "<unbekannt>"));
                }

                // The copy overwrites unconditionally. The existence check before the try block is
                // what enforces overwriteExisting.
                File.Copy(printResult.ImageFilePath.FullName, targetPngFile.FullName, true);
            }
            catch (OperationCanceledException)
            {
                // Cancellation is rethrown, while every other exception sets errorMessage and a
                // warning so that the result can still be built.
                throw;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;
                buildLog.AddException(ex);
                warnings.Add("Screenshot-Erzeugung ist fehlgeschlagen: " + ex.Message);
            }
            finally
            {
                // The settings are flushed after a successful, failed or cancelled render.
                project.SettingsDynamic.Flush(false);
            }

            progress?.Report(new ProgressNotificationValue
            {
                Progress = 2,
                Total = 3,
                Message = "Screenshot: PNG-Datei wird geprüft."
            });
            // Refresh makes Exists and Length reflect the copy above and not the state cached when
            // targetPngFile was resolved.
            targetPngFile.Refresh();
            (int? pngWidth, int? pngHeight) = ReadImageDimensions(targetPngFile, warnings);
            DateTime finished = DateTime.UtcNow;
            stopwatch.Stop();
            bool success = errorMessage == null && targetPngFile.Exists;
            // This covers the case where no exception was caught but the PNG file is still absent,
            // so a failed result always carries an error message.
            if (!success && string.IsNullOrWhiteSpace(errorMessage))
            {
                errorMessage = "Die PNG-Datei wurde nicht erzeugt.";
            }

            progress?.Report(new ProgressNotificationValue
            {
                Progress = 3,
                Total = 3,
                Message = success ? "Screenshot: abgeschlossen." : "Screenshot: mit Fehlern abgeschlossen."
            });

            AutomationToolResultMetadata tool = AutomationServerDiscovery.CreateMetadata(
                "zp_project_screenshot_create",
                "Creates a PNG screenshot for one project page through the existing headless screenshot runtime, using local file:// Output/Preview URLs.",
                new[]
                {
                    success ? "Inspect screenshot.png_file_path, width, height, and source_url." : "Inspect screenshot.error_message, warnings, and log_excerpt; retry only after fixing the reported engine/WebView2/render issue.",
                    "Call zp_preview_smoke first when you only need to verify HTML generation and local asset references.",
                    "Use zp_project_screenshot_create_start when screenshot generation may exceed the MCP client's per-tool timeout."
                },
                new[]
                {
                    "zp_project_screenshot_create_start",
                    "zp_preview_smoke",
                    "zp_pages_list",
                    "zp_build_website",
                    "zp_link_check",
                    "zp_error_diagnose",
                    "zp_usage_guide"
                },
                new[]
                {
                    "Requires the external screenshot engine zpss.exe and a usable WebView2 runtime.",
                    "allowBuild=true is writable because the page can be rendered before the screenshot.",
                    "The tool does not start the GUI/Task-Bar-Buddy PreviewWebServer; it uses file:// URLs to the generated Output/Preview folders.",
                    "It does not compare screenshots or perform visual regression assertions."
                },
                false);

            // Width and Height come from the written PNG, while BrowserWidth and BrowserHeight
            // echo the requested viewport, so the two pairs can differ.
            return new ProjectScreenshotResult(
                tool,
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                new ProjectScreenshotInfo(
                    Success: success,
                    OutputFlavor: flavor.ToString(),
                    AllowBuild: allowBuild,
                    PageId: page.ID,
                    SourceUrl: sourceUrl,
                    SourceHtmlFilePath: sourceHtmlFile.FullName,
                    PngFilePath: targetPngFile.FullName,
                    Exists: targetPngFile.Exists,
                    SizeBytes: targetPngFile.Exists ? targetPngFile.Length : null,
                    Width: pngWidth,
                    Height: pngHeight,
                    BrowserWidth: browserWidth,
                    BrowserHeight: browserHeight,
                    SleepSeconds: sleepSeconds,
                    ScreenshotEngineFolder: screenshotEngineFolder?.FullName,
                    WebView2RuntimeFolder: webView2RuntimeFolder,
                    StartedAtUtc: started,
                    FinishedAtUtc: finished,
                    DurationMs: stopwatch.ElapsedMilliseconds,
                    ErrorMessage: errorMessage,
                    LogExcerpt: buildLog.GetExcerpt()),
                CreateBackgroundJobAlternative(
                    "zp_project_screenshot_create_start",
                    "Start the same screenshot creation as a process-local background job and poll zp_automation_job_get until status is final."),
                warnings);
        }).ConfigureAwait(false);

        // Like the smoke check, the screenshot result is awaited with ConfigureAwait(false) and
        // returned unchanged.
        return result;
    }

}
