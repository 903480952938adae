using System.Diagnostics;
using System.IO;
using System.Xml;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.RuntimeTaskBarBuddy.Logging;

public sealed class TaskBarBuddySharedTests : IDisposable
{
    // A title of its own, so the tests keep to their own folder below the documents folder.
    private readonly string _title = "NorvoFen.RuntimeTaskBarBuddy.Tests-" + Guid.NewGuid().ToString("N");
    // Project folders below the temporary folder are not monitored, so the work folder is in the user's profile.
    private readonly string _work = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "tbb-work-" + Guid.NewGuid().ToString("N"));

    public TaskBarBuddySharedTests() => Directory.CreateDirectory(_work);

    public void Dispose()
    {
        Directory.Delete(_work, true);
        string userFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), _title);
        if (Directory.Exists(userFolder)) Directory.Delete(userFolder, true);
    }

    [Fact]
    public void SettingsAreStoredAndReadBack()
    {
        Assert.Equal("fallback", new TbbDetailedSettings(_title).GetValue("useTbb", "fallback"));

        new TbbDetailedSettings(_title).SetValue("useTbb", "True");
        new TbbDetailedSettings(_title).SetValue("proxy", "host:8080");
        new TbbDetailedSettings(_title).SetValue("useTbb", "False");

        TbbDetailedSettings settings = new TbbDetailedSettings(_title);
        Assert.Equal("False", settings.GetValue("useTbb"));
        Assert.Equal("host:8080", settings.GetValue("proxy"));
        Assert.True(File.Exists(Path.Combine(settings.MiscSettingsFolderPath.FullName, "tbb-settings.xml")));
    }

    [Fact]
    public void ProjectsAreMonitoredOnceAndUnmonitored()
    {
        TbbDetailedWebProjectHelper helper = new TbbDetailedWebProjectHelper(_title);
        string project = Directory.CreateDirectory(Path.Combine(_work, "Site")).FullName;
        string tempProject = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tbb-" + Guid.NewGuid().ToString("N"))).FullName;

        try
        {
            helper.EnsureProjectMonitored(project);
            helper.EnsureProjectMonitored(project);
            helper.EnsureProjectMonitored(tempProject);
            helper.EnsureProjectMonitored(Path.Combine(_work, "Missing"));

            Assert.Equal(new[] { project }, new TbbDetailedWebProjectHelper(_title).AllProjectsToMonitor);
            Assert.True(helper.IsProjectMonitored(project));

            helper.EnsureProjectMonitoredOrUnmonitored(project, false);
            Assert.False(helper.IsProjectMonitored(project));
            Assert.Empty(helper.AllProjectsToMonitor);
        }
        finally
        {
            Directory.Delete(tempProject, true);
        }
    }

    [Fact]
    public void PausingIsMarkedByAFileInTheProject()
    {
        TbbWebProjectHelper.PauseProjectMonitoring(_work);

        Assert.True(File.Exists(Path.Combine(_work, "content", "tbb-want-pause.json")));
        Assert.True(TbbWebProjectHelper.WantPauseProjectMonitoring(_work));
        Assert.Throws<TbbWantPauseException>(() => TbbWebProjectHelper.CheckThrowProjectMonitoringPaused(_work));

        TbbWebProjectHelper.UnpauseProjectMonitoring(_work);

        Assert.False(TbbWebProjectHelper.WantPauseProjectMonitoring(_work));
        TbbWebProjectHelper.CheckThrowProjectMonitoringPaused(_work);
    }

    [Fact]
    public void IpcCommandIsParsedIntoNameAndParameters()
    {
        TbbIpcParsedCommandAndParameters parsed = TbbIpcCommandHelper.ParseRawCommandAndParams(" GotoElement?id=42&type=Page&id=43&flag ");

        Assert.Equal("GotoElement", parsed.Command);
        Assert.Equal("43", parsed.Parameters["id"]);
        Assert.Equal("Page", parsed.Parameters["type"]);
        Assert.Equal("flag", parsed.Parameters["flag"]);

        Assert.Equal("ShowMainWindow", TbbIpcCommandHelper.ParseRawCommandAndParams("ShowMainWindow").Command);
        Assert.Empty(TbbIpcCommandHelper.ParseRawCommandAndParams("ShowMainWindow").Parameters);
    }

    [Fact]
    public void IpcParameterValueMayContainAnEqualsSign()
    {
        Assert.Equal("page.html?a=1", TbbIpcCommandHelper.ParseRawCommandAndParams("Preview?url=page.html?a=1").Parameters["url"]);
    }

    [Fact]
    public void RunningBuddyIsAskedToStopByATerminateFile()
    {
        // A process named like the buddy of this assembly's major version.
        string name = $"producer-tbb-{typeof(TbbProcessHelper).Assembly.GetName().Version.Major}";
        string exe = Path.Combine(_work, name);
        File.Copy("/bin/sleep", exe);
        Process.Start("chmod", $"+x \"{exe}\"").WaitForExit();

        using Process buddy = Process.Start(exe, "30");
        try
        {
            Thread.Sleep(300);
            TbbProcessHelper.EnsureStopped();

            Assert.True(File.Exists(Path.Combine(_work, $"{name}.{buddy.Id}.terminate")));
        }
        finally
        {
            buddy.Kill();
            buddy.WaitForExit();
        }
    }

    [Fact]
    public void LoggingIsSwitchedByTheConfigurationFile()
    {
        TbbLoggingHelper.SetLoggingActive();
        try
        {
            XmlDocument config = new XmlDocument();
            config.Load(TbbLoggingHelper.LogConfigurationFilePath.FullName);
            string logFile = config.SelectSingleNode("/configuration/log4net/appender/param[@name='File']/@value")!.Value;

            Assert.EndsWith("/LogFiles/(${Environment.UserDomainName}#${Environment.UserName} @ ${Environment.MachineName}) zp-tbb.log", logFile);
            Assert.DoesNotContain("${CurrentUserStorageBaseFolderPath}", logFile);
        }
        finally
        {
            TbbLoggingHelper.SetLoggingInactive();
        }

        Assert.False(File.Exists(TbbLoggingHelper.LogConfigurationFilePath.FullName));
    }
}
