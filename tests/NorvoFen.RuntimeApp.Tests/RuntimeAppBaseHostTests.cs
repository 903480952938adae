using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeApp.Tests;

public sealed class RuntimeAppBaseHostTests : IDisposable
{
    private readonly string _folder = Path.Combine(Path.GetTempPath(), "nf-host-" + Guid.NewGuid().ToString("N"));
    private readonly string? _oldConfigHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");

    public RuntimeAppBaseHostTests()
    {
        // The per-user settings go below the application data folder, here one of the test's own.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(_folder, "config"));
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _oldConfigHome);
        if (Directory.Exists(_folder)) Directory.Delete(_folder, true);
    }

    [Fact]
    public void Start_and_end_run_in_order_as_a_derived_host_sees_them()
    {
        var host = new TestHost(Path.Combine(_folder, "settings"));
        host.Start();

        Assert.Equal(["initialize", "thread pool (settings ready)", "licensing (settings ready)", "initialized"], host.Steps);
        Assert.True(host.IsInitialized);
        Assert.False(host.GlobalSettingsFilePathExistsOnStartup);
        Assert.Same(host.UserPersistentStorage, PersistanceHelper.Storage);
        Assert.Equal(Path.Combine(_folder, "settings"), ((IGlobalFolderEnvironment)host).FolderStorageManager.MiscSettingsFolderPath.FullName);

        // As the hosts do after the base: values not stored come from the command line.
        host.GlobalPersistentStorage!.ExternalValueRetriever = (string key, out object? value) =>
        {
            value = key == "from-command-line" ? "yes" : null;
            return value != null;
        };
        Assert.Equal("yes", host.GlobalPersistentStorage.RetrieveValue("from-command-line"));
        Assert.Equal("default", host.GlobalPersistentStorage.RetrieveValue("unknown", "default"));

        host.GlobalPersistentStorage.PersistValue("shared", "value");
        Assert.False(host.IsExiting);

        Assert.False(ThreadPoolManager.Instance.WantShutDown);

        host.End();

        Assert.Equal("exiting (notified)", host.Steps.Last());
        Assert.True(host.IsExiting);
        Assert.True(host.IsExitingToken.IsCancellationRequested);
        Assert.True(ThreadPoolManager.Instance.WantShutDown);

        // The next start finds the settings the first one wrote.
        var next = new TestHost(Path.Combine(_folder, "settings"));
        next.Start();
        Assert.True(next.GlobalSettingsFilePathExistsOnStartup);
        Assert.Equal("value", next.GlobalPersistentStorage!.RetrieveValue("shared"));
        next.End();
    }

    [Fact]
    public void Before_exiting_the_shared_settings_are_read_again_and_a_broken_file_is_reported()
    {
        var folder = Path.Combine(_folder, "shared");
        var host = new TestHost(folder);
        host.Start();
        var other = new PersistentXmlFilePairStorage { FilePath = folder };
        other.PersistValue("written-by-the-buddy", "yes");

        Assert.True(SharedSettingsExitRefresh.TryRefresh(host.GlobalPersistentStorage, host.UserPersistentStorage));
        Assert.Equal("yes", host.GlobalPersistentStorage!.RetrieveValue("written-by-the-buddy"));

        File.WriteAllText(Path.Combine(folder, PersistentXmlFilePairStorage.FileNameInFolder), "<pairs><pair");
        Assert.False(SharedSettingsExitRefresh.TryRefresh(host.GlobalPersistentStorage, host.UserPersistentStorage));
    }

    [Fact]
    public void An_error_goes_to_the_handlers_and_says_whether_one_dealt_with_it()
    {
        var host = new TestHost(Path.Combine(_folder, "settings"));
        var sink = new ErrorSink();

        Assert.Equal(ExceptionOccurredEventArgs.HandlerRoutingResult.NoHandlers, host.Report(new Exception("a")));

        host.ExceptionOccurred.Add(sink.Handle, true);
        Assert.Equal(ExceptionOccurredEventArgs.HandlerRoutingResult.Called, host.Report(new Exception("b")));

        sink.DealWithIt = true;
        Assert.Equal(ExceptionOccurredEventArgs.HandlerRoutingResult.OkayContinueAppStart, host.Report(new Exception("c")));
        Assert.Equal(["b", "c"], sink.Seen);

        host.ExceptionOccurred.Remove(sink.Handle);
        Assert.Equal(ExceptionOccurredEventArgs.HandlerRoutingResult.NoHandlers, host.Report(new Exception("d")));
    }

    private sealed class ErrorSink
    {
        public bool DealWithIt { get; set; }

        public List<string> Seen { get; } = [];

        public void Handle(object? sender, ExceptionOccurredEventArgs e)
        {
            Seen.Add(e.Exception.Message);
            if (DealWithIt) e.RoutingResult = ExceptionOccurredEventArgs.HandlerRoutingResult.OkayContinueAppStart;
        }
    }

    [Fact]
    public void A_message_for_the_user_links_to_its_exception()
    {
        var host = new TestHost(Path.Combine(_folder, "settings"));
        var inner = new IOException("Die Datei ist gesperrt.");
        var message = host.GetFormattedMessagePlusHelpLink(new System.Reflection.TargetInvocationException(inner), true);

        Assert.StartsWith("Die Datei ist gesperrt.", message);
        var id = int.Parse(System.Text.RegularExpressions.Regex.Match(message, @"app:ShowExceptionContextMenu\((\d+)\)").Groups[1].Value);
        Assert.IsType<System.Reflection.TargetInvocationException>(host.GetExceptionForStoredLinkID(id));
        Assert.Null(host.GetExceptionForStoredLinkID(id + 1));
        Assert.Equal("Die Datei ist gesperrt.", host.GetFormattedMessagePlusHelpLink(inner, false));
    }

    private sealed class TestHost : RuntimeAppBaseHost
    {
        private readonly string _settingsFolder;

        public TestHost(string settingsFolder)
        {
            _settingsFolder = settingsFolder;
        }

        public List<string> Steps { get; } = [];

        public void Start() => InitializeInstance();

        public void End() => ExitInstance();

        public ExceptionOccurredEventArgs.HandlerRoutingResult Report(Exception exception)
        {
            var args = new ExceptionOccurredEventArgs(exception);
            OnExceptionOccurred(args);
            return args.RoutingResult;
        }

        protected override void InitializeInstance()
        {
            Steps.Add("initialize");
            base.InitializeInstance();
            Steps.Add("initialized");
        }

        protected override void ExitInstance()
        {
            base.ExitInstance();
            Steps.Add(IsExiting ? "exiting (notified)" : "exiting (not notified)");
        }

        protected override void InitializeThreadPool()
        {
            // As the programs' hosts do.
            ThreadPoolManager.Instance.SetEnvironment(this);
            ThreadPoolManager.Instance.Start();
            Steps.Add("thread pool" + settingsState());
        }

        protected override void InitializeLicensing() => Steps.Add("licensing" + settingsState());

        private string settingsState() =>
            GlobalPersistentStorage != null && UserPersistentStorage != null ? " (settings ready)" : " (no settings)";

        public override void ShellExecute(string url) => throw new NotSupportedException();

        public override string HighLevelExpandParameters(string url) => ExpandCommonUrlParameters(url);

        public override string ExpandCommonUrlParameters(string url) => url;

        public override DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) =>
            kind == FolderStorageKind.MiscSettings ? new DirectoryInfo(_settingsFolder) : null;

        public override void NotifyAboutException(Exception x) => throw x;
    }
}
