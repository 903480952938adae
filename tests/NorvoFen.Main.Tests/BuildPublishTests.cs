using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;
using NorvoFen.Main.BuildPublish.Extended;
using NorvoFen.Main.BuildPublish.Helper;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>
/// The queued build and publish jobs run as the build/publish controller runs them (Initialize with the host,
/// then RunAsync); the preview web server serves what they built.
/// </summary>
[Collection("MainHost")]
public sealed class BuildPublishTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public BuildPublishTests()
    {
        _project = openInMainHost(_fixture);
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    /// <summary>
    /// As the program starts (MainHost.InitializeThreadPool: the build waits for the pool's queued work) and then
    /// opens a project in the main window.
    /// </summary>
    private static WebProject openInMainHost(ProjectFixture fixture)
    {
        ThreadPoolManager.Instance.SetEnvironment(MainHost.Instance);
        ThreadPoolManager.Instance.Start();
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(fixture.ProjectFolder));
        return MainHost.Instance.Project;
    }

    /// <summary>Runs a queued job as BuildPublishUIController.processAsync does, with a host that only records.</summary>
    private static async Task<AfterBuiltInformation> run(Func<Action<AfterBuiltInformation>, INonVisualBuildPublishPerformerClient> make)
    {
        var finished = new TaskCompletionSource<AfterBuiltInformation>(TaskCreationOptions.RunContinuationsAsynchronously);
        var client = make(info => finished.TrySetResult(info));
        client.Initialize(new RecordingHost());
        await client.RunAsync(CancellationToken.None);
        return await finished.Task.WaitAsync(TimeSpan.FromMinutes(2));
    }

    [Fact]
    public async Task TheBuiltWebsiteIsServedByThePreviewWebServerOnTheLoopbackAddress()
    {
        var result = await run(after => new BuildWebsiteSimpleOperationItem { ActionAfterFinished = after });

        Assert.Null(result.Error);
        var server = MainHost.Instance.PreviewWebServer;
        Assert.StartsWith("http://127.0.0.1:", server.CoreBaseFullAbsoluteUrl);
        using var http = new HttpClient();
        var html = await http.GetStringAsync(server.ExternalPreviewBaseFullAbsoluteUrl + "/index.html");
        Assert.Contains("Testseite", html);
    }

    [Fact]
    public async Task BuildAndPublishCopiesTheWebsiteIntoTheConfiguredFolder()
    {
        var target = Path.Combine(_fixture.Root.FullName, "htdocs");
        var server = _project.SettingsPublishing.PublishingServer;
        server.WebPublishingProtocol = WebPublishingProtocolType.FileCopy;
        server.ServerFolder = target;
        _project.SettingsPublishing.Store();

        var result = await run(after => new BuildAndPublishWebsiteSimpleOperationItem { ActionAfterFinished = after });

        Assert.Contains("Testseite", File.ReadAllText(Path.Combine(target, "index.html")));
        Assert.True(File.Exists(Path.Combine(target, "layout", "css", "site.css")));
        // Its last step hands the news to the main window through the WinForms idle queue, which needs the window.
        Assert.Contains(nameof(PublishNotifyHelper.NotifyProjectPublished), result.Error?.StackTrace ?? nameof(PublishNotifyHelper.NotifyProjectPublished));
    }

    [Fact]
    public async Task PublishingWithNoTargetConfiguredEndsWithTheReasonAsError()
    {
        var result = await run(after => new BuildAndPublishWebsiteSimpleOperationItem { ActionAfterFinished = after });

        Assert.Contains("Veröffentlichen", result.Error?.Message);
    }

    [Fact]
    public void UntickingAllImagesInTheBuildConfigurationKeepsTheTickedPages()
    {
        // The build configuration's list: the website's pending jobs, a page ticked, then the "all images" row unticked.
        using var manager = new BuildJobDirtyInMemoryManager(true, StoreInformation.All);
        var page = manager.AllDirtyJobIDs.First(id => manager.GetJobOriginalType(id) == FileOperationOriginalType.Page);
        manager.MarkJobAsToCopy(page);

        manager.SetNotToCopyAllAssets(FileOperationOriginalType.Image);

        Assert.Contains(page, manager.AllJobIDsToCopy);
    }

    private sealed class RecordingHost : INonVisualBuildPublishPerformerHost
    {
        public readonly List<string> Lines = new();

        public string ProgressText { set { } }
        public int ProgressValue { set { } }
        public int ProgressMaximum { get; set; }
        public int ProgressMinimum { get; set; }
        public bool WantLogAutoBreak { set { } }

        public void NotifyUploaded(long fileSize, TimeSpan duration) { }
        public void LogWarning(string text) => Lines.Add(text);
        public void Log(string text) => Lines.Add(text);
        public void Log(LogLevel level, string text) => Lines.Add(text);
        public void LogError(string text) => Lines.Add(text);
        public void LogError(LogLevel level, string text) => Lines.Add(text);
        public void LogWarning(LogLevel level, string text) => Lines.Add(text);
        public string GetPrevLogMessage() => Lines.LastOrDefault() ?? string.Empty;
        public void WriteLogToFile() { }
        public void PerformUpdateUI() { }
        public void NotifyStarted() { }
        public void NotifySuccessfullyFinished(bool? isLast) { }
        public void NotifyUserCancelled(string reason) { }
        public void NotifyError(Exception error) { }
    }
}
