using ModelContextProtocol;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.AutomationServer.Mcp;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// zp_build_website and zp_build_and_publish_website (and their background jobs): a local build
/// through the runtime render engine, the whole site (AutomationBuildParameterInfo) or one page
/// (SinglePageBuildController), then optionally the connection test and the publish.
/// </summary>
public sealed partial class ProjectReadService
{
    public async Task<BuildWebsiteResult> BuildWebsite(
        string projectPath,
        string mode = "modified",
        string outputFlavor = "Output",
        int? pageId = null,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        progress?.Report(new ProgressNotificationValue { Progress = 0, Message = "Build: Projekt wird geöffnet." });
        return await OpenProjectAsync(projectPath, ReadOnlyMode.ReadWrite, true, async (project, resolvedProjectPath) =>
        {
            var build = await RunAutomationBuildAsync(project, mode, outputFlavor, pageId, progress, cancellationToken).ConfigureAwait(false);
            return new BuildWebsiteResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_build_website",
                    "The local website output was rendered synchronously with the runtime render engine. Nothing was uploaded.",
                    new[]
                    {
                        build.Success
                            ? "Build succeeded; inspect processed_page_count and log_excerpt for details."
                            : "Inspect log_excerpt for the errors, fix them and build again.",
                        "Call zp_publish_website afterwards to upload the output.",
                    },
                    new[] { "zp_build_website_start", "zp_automation_job_get", "zp_publish_website", "zp_preview_smoke", "zp_usage_guide" },
                    new[] { "Does not upload; publishing is a separate step." },
                    false),
                BuildProjectInfo(project, resolvedProjectPath),
                build,
                CreateBackgroundJobAlternative("zp_build_website_start", "Use zp_build_website_start for larger projects; its final result comes back through zp_automation_job_get in the same shape."));
        }).ConfigureAwait(false);
    }

    public async Task<BuildAndPublishWebsiteResult> BuildAndPublishWebsite(
        string projectPath,
        string mode = "modified",
        string outputFlavor = "Output",
        bool testConnectionBeforePublish = true,
        bool quickTestOnly = true,
        bool confirmRemoteTestFileUpload = false,
        string? wwwAddressOverride = null,
        bool confirmPublishUpload = false,
        bool publishEvenWhenBuildFailed = false,
        bool publishEvenWhenConnectionTestFailed = false,
        IProgress<ProgressNotificationValue>? progress = null,
        CancellationToken cancellationToken = default)
    {
        // As with zp_publish_website, nothing happens without the upload confirmation.
        if (!confirmPublishUpload)
        {
            throw new InvalidOperationException(
                "Build und Veröffentlichen laden Dateien auf das konfigurierte Publish-Ziel hoch oder kopieren sie dorthin. Setzen Sie confirmPublishUpload=true, wenn dieser Upload gewünscht ist.");
        }

        var started = DateTime.UtcNow;
        var buildResult = await BuildWebsite(projectPath, mode, outputFlavor, null, progress, cancellationToken).ConfigureAwait(false);

        PublishConnectionTestInfo? connectionTest = null;
        if (testConnectionBeforePublish && (buildResult.Build.Success || publishEvenWhenBuildFailed))
        {
            connectionTest = (await TestPublishConnection(projectPath, quickTestOnly, confirmRemoteTestFileUpload, wwwAddressOverride, cancellationToken).ConfigureAwait(false)).Test;
        }

        string? skipReason = null;
        if (!buildResult.Build.Success && !publishEvenWhenBuildFailed)
            skipReason = "Der Build ist fehlgeschlagen (publishEvenWhenBuildFailed=false).";
        else if (testConnectionBeforePublish && connectionTest?.Success != true && !publishEvenWhenConnectionTestFailed)
            skipReason = "Der Verbindungstest ist fehlgeschlagen (publishEvenWhenConnectionTestFailed=false).";

        PublishWebsiteResult? publishResult = skipReason == null
            ? await PublishWebsite(projectPath, mode, outputFlavor, true, progress, cancellationToken).ConfigureAwait(false)
            : null;
        var finished = DateTime.UtcNow;
        var publish = publishResult?.Publish ?? new PublishWebsiteInfo(
            false, buildResult.Build.Mode, buildResult.Build.OutputFlavor, finished, finished, 0, string.Empty, string.Empty,
            0, 0, 0, 0, 0, skipReason, Array.Empty<BuildLogEntryInfo>(), null, null, null);
        var success = buildResult.Build.Success && publishResult?.Publish.Success == true;

        return new BuildAndPublishWebsiteResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_build_and_publish_website",
                "The local output was built and then published to the configured destination, with an optional connection test in between.",
                new[]
                {
                    success ? "Build and publish succeeded." : "Inspect workflow.skip_reason, build.log_excerpt and publish.error_message.",
                },
                new[] { "zp_build_and_publish_website_start", "zp_automation_job_get", "zp_build_website", "zp_publish_connection_test", "zp_publish_website", "zp_usage_guide" },
                new[] { "Requires confirmPublishUpload=true because it writes to the configured publish destination." },
                false),
            new AutomationMutationInfo(
                "build_and_publish_website",
                publishResult != null,
                new[] { "Output", "PublishTarget" },
                skipReason == null ? Array.Empty<string>() : new[] { skipReason }),
            publishResult?.Project ?? buildResult.Project,
            new BuildAndPublishWebsiteWorkflowInfo(
                success,
                buildResult.Build.Success,
                testConnectionBeforePublish,
                connectionTest?.Success,
                publishResult != null,
                publishResult?.Publish.Success,
                publishResult == null,
                skipReason,
                buildResult.Build.Mode,
                buildResult.Build.OutputFlavor,
                started,
                finished,
                (long)(finished - started).TotalMilliseconds),
            buildResult.Build,
            connectionTest,
            publish,
            CreateBackgroundJobAlternative("zp_build_and_publish_website_start", "Use zp_build_and_publish_website_start for larger projects; its final result comes back through zp_automation_job_get in the same shape."));
    }

    private static async Task<BuildWebsiteInfo> RunAutomationBuildAsync(
        WebProject project,
        string mode,
        string outputFlavor,
        int? pageId,
        IProgress<ProgressNotificationValue>? progress,
        CancellationToken cancellationToken)
    {
        var buildMode = ParseBuildMode(mode, nameof(mode));
        var flavor = ParseOutputFlavor(outputFlavor, nameof(outputFlavor));
        var environment = ConfigureLocalPreviewUrlEnvironment(project);
        var buildLog = new AutomationBuildLogTarget(progress, cancellationToken, "Build");
        var renderContext = CreateAutomationRenderContext(project, environment, buildLog);

        var started = DateTime.UtcNow;
        var stopwatch = System.Diagnostics.Stopwatch.StartNew();
        var configuredPageCount = 0;
        RenderEngineResult? renderResult = null;
        Exception? buildException = null;
        try
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (pageId is > 0)
            {
                configuredPageCount = 1;
                renderResult = await new SinglePageBuildController(renderContext, pageId.Value, flavor, buildMode == AutomationBuildMode.All, null, Array.Empty<FileOperationOriginalType>())
                    .RunAsync(CreateCancelable(cancellationToken), false, cancellationToken).ConfigureAwait(false);
            }
            else
            {
                var parameterInfo = new AutomationBuildParameterInfo(project, new StoreInformation(flavor), buildMode == AutomationBuildMode.All);
                if (buildMode == AutomationBuildMode.All)
                    parameterInfo.AutoConfigureForRebuild(environment, ProgressGuiMode.ShowProgress);
                else
                    parameterInfo.AutoConfigureForBuild(environment, ProgressGuiMode.ShowProgress);
                configuredPageCount = parameterInfo.ForcedPageIDs.Count;
                renderResult = await new RenderEngine(renderContext).ProcessAsync(parameterInfo, cancellationToken).ConfigureAwait(false);
            }
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            buildException = ex;
            buildLog.AddException(ex);
        }
        finally
        {
            stopwatch.Stop();
            project.SettingsDynamic.Flush(false);
        }

        var outputFolder = project.SettingsOutput.GetOutputBaseFolder();
        var previewFolder = project.SettingsOutput.GetPreviewBaseFolder();
        return new BuildWebsiteInfo(
            buildException == null && buildLog.ErrorCount == 0,
            buildMode.ToString(),
            flavor.ToString(),
            pageId,
            started,
            DateTime.UtcNow,
            stopwatch.ElapsedMilliseconds,
            outputFolder.FullName,
            previewFolder.FullName,
            configuredPageCount,
            buildLog.ProcessedPageCount,
            renderResult?.CopiedFiles.Count ?? 0,
            buildLog.WarningCount,
            buildLog.ErrorCount,
            CountFilesOrNull(outputFolder),
            CountFilesOrNull(previewFolder),
            buildLog.ProgressText ?? string.Empty,
            buildLog.GetExcerpt());
    }
}
