using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Upgrading.Core;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class UpgradeTests : IDisposable, IBackupEnvironment, IGlobalFolderEnvironment, IFolderStorageEnvironment
{
    private readonly ProjectFixture _fixture = new();

    public UpgradeTests()
    {
        FolderStorageManager = new FolderStorageManager(this);
    }

    public void Dispose() => _fixture.Dispose();

    public bool ReloadWebProjectOnFolderPathChange { get; set; }

    public FolderStorageManager FolderStorageManager { get; }

    public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => new(Path.Combine(_fixture.Root.FullName, "global", kind.ToString()));

    public string ExpandCommonUrlParameters(string url) => url;

    private WebProjectUpgradeCheckResult check(string? folder = null) =>
        WebProjectUpgradeController.CheckUpdate(new WebProjectUpgradeCheckInformation { WebProjectBaseFolderPath = folder ?? _fixture.ProjectFolder.FullName });

    [Fact]
    public void AProjectOfAnOlderVersionIsBackedUpAndUpgraded()
    {
        var created = check();
        Assert.False(created.NeedUpgrade);
        Assert.Equal(WebProjectUpgradeController.CurrentDbVersion, created.DbVersion);
        using (var project = _fixture.Open())
        {
            WebProjectUpgradeController.ForceDbVersion(project, 1510);
            project.DataQuerier!.ExecuteNonQuery("DROP TABLE [PageUrlRewriteInfo]");
        }

        var before = check();
        Assert.True(before.NeedUpgrade);
        Assert.True(before.IsMajorVersionUpgrade);
        Assert.Equal(15, before.MajorUpgradeFromVersion);

        var result = WebProjectUpgrader.Upgrade(new WebProjectUpgradePerformInformation
        {
            WebProjectBaseFolderPath = _fixture.ProjectFolder.FullName,
            BackupEnvironment = this,
            IsMajorUpgrade = before.IsMajorVersionUpgrade,
        }, this, null);

        Assert.True(result.DidSucceed(), result.MakeFullText());
        Assert.True(result.MustRebuild);
        Assert.True(File.Exists(result.BackupFilePath));
        var after = check();
        Assert.False(after.NeedUpgrade);
        Assert.Equal(WebProjectUpgradeController.CurrentDbVersion, after.DbVersion);
        using var upgraded = _fixture.Open(ReadOnlyMode.ReadOnly);
        Assert.True(upgraded.DataQuerier!.ContainsTable("PageUrlRewriteInfo"));
    }

    [Fact]
    public void AProjectOfAnOlderMajorVersionWithItsOwnLayoutMustBeUpgradedManually()
    {
        string layoutName;
        using (var project = _fixture.Open())
        {
            WebProjectUpgradeController.ForceDbVersion(project, 1510);
            layoutName = project.SettingsLayout.LayoutFolderName!;
        }
        var own = Directory.CreateDirectory(Path.Combine(_fixture.ProjectFolder.FullName, "layouts", layoutName));
        File.WriteAllText(Path.Combine(own.FullName, "layout.json"), "{\"id\":\"eigen\",\"name\":\"Eigen\"}");

        var result = WebProjectUpgrader.Upgrade(new WebProjectUpgradePerformInformation
        {
            WebProjectBaseFolderPath = _fixture.ProjectFolder.FullName,
            IsMajorUpgrade = check().IsMajorVersionUpgrade,
        }, this, null);

        Assert.False(result.DidSucceed());
        Assert.True(result.GetException().MustUpgradeManually());
        Assert.Equal(1510, check().DbVersion);
    }

    [Fact]
    public void NewerLegacyAndForeignFoldersAreToldApart()
    {
        using (var project = _fixture.Open()) WebProjectUpgradeController.ForceDbVersion(project, 1700);
        var newer = check();
        Assert.False(newer.NeedUpgrade);
        Assert.False(newer.AllowUpgrade);

        var legacy = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "alt"));
        File.WriteAllText(Path.Combine(legacy.FullName, "website.zpproject"), "<project/>");
        Assert.True(check(legacy.FullName).NeedLegacyConverter);

        var foreign = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "fremd"));
        Assert.Throws<InvalidOperationException>(() => check(foreign.FullName));
    }

    [Fact]
    public void AFailingUpgradeModuleIsReportedAsFailed()
    {
        var result = WebProjectUpgradeController.PerformUpgradeThroughExternalUpgradeProcessInDynamicModule(new WebProjectUpgradePerformInformation
        {
            WebProjectBaseFolderPath = _fixture.ProjectFolder.FullName,
            UpgradeModuleDownloader = () => "/bin/false",
        });

        Assert.False(result.DidSucceed());
        Assert.Equal(1, result.ExternalProcessInfos!.ExternalProcessExitCode);
        Assert.False(WebProjectUpgradeController.PerformUpgradeThroughExternalUpgradeProcessInDynamicModule(new WebProjectUpgradePerformInformation()).DidSucceed());
    }

    [Fact]
    public void AProjectOfANewerVersionIsNotOpenedForWriting()
    {
        using (var project = _fixture.Open())
        {
            WebProjectUpgradeController.ForceDbVersion(project, WebProjectUpgradeController.CurrentDbVersion + 100);
        }

        Assert.Throws<UpdateProgramRequiredException>(() => _fixture.Open().Dispose());
        using (var readOnly = _fixture.Open(ReadOnlyMode.ReadOnly))
        {
            Assert.True(readOnly.IsLoaded);
        }
        Assert.False(check().AllowUpgrade);
    }

    [Fact]
    public void AnUpgradeResultTellsInformationFromErrors()
    {
        var infos = new WebProjectUpgradePerformResult { EndUserInfos = "Das Layout wurde ersetzt." };
        infos.ErrorsAndWarnings.Add(new WebProjectUpgradeErrorWarningInfo { Type = WebProjectUpgradeErrorWarningType.Information, Text = "Tabellen ergänzt." });
        Assert.True(infos.AnythingToShowToEndUser);
        Assert.True(infos.HasEndUserInfosOnly());
        Assert.True(infos.DidSucceed(null));
        Assert.False(infos.DidSucceed(new IOException("Zugriff verweigert")));

        var failed = new WebProjectUpgradePerformResult();
        Assert.False(failed.AnythingToShowToEndUser);
        var error = new InvalidOperationException("Schema kaputt");
        failed.ErrorsAndWarnings.Add(new WebProjectUpgradeErrorWarningInfo { Type = WebProjectUpgradeErrorWarningType.Error, Text = error.Message, Error = error });
        Assert.True(failed.HasErrors);
        Assert.False(failed.HasEndUserInfosOnly());
        Assert.Same(error, failed.GetException());
    }
}
