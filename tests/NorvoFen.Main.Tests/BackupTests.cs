using System.Reflection;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup.Configure;
using NorvoFen.Main.Backup.Configure.Content;
using NorvoFen.Main.Backup.Create;
using NorvoFen.Main.Backup.Create.Content;
using NorvoFen.Main.Backup.Restore;
using NorvoFen.Main.Backup.Restore.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>
/// Backup and restore as the two wizards run them once their pages are filled in: the wizard's own processing
/// step, against the project open in the host.
/// </summary>
[Collection("MainHost")]
public sealed class BackupTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private DirectoryInfo? _restored;

    public BackupTests()
    {
        // As the main window opens a project: the open one is cleared, then the host's project loads the folder.
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
        if (_restored?.Exists == true) _restored.Delete(true);
    }

    /// <summary>The wizard's model, which its pages fill in, and its processing step, which its "next" button starts.</summary>
    private static TModel model<TModel>(object wizard) =>
        (TModel)wizard.GetType().GetProperty("Model", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(wizard)!;

    private static void process(object wizard) =>
        ((Task)wizard.GetType().GetMethod("startProcessingInternal", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(wizard, [CancellationToken.None])!).GetAwaiter().GetResult();

    private static BackupRestoreWizardComponent restoreWizard()
    {
        var wizard = new BackupRestoreWizardComponent();
        // The main window's context is injected into the wizard; no window exists here.
        typeof(BackupRestoreWizardComponent).GetProperty("Context", BindingFlags.Instance | BindingFlags.NonPublic)!
            .SetValue(wizard, new MainFormContext { MainForm = null! });
        return wizard;
    }

    [Fact]
    public void ABackupOfTheOpenProjectIsRestoredAsANewProject()
    {
        var page = WebPageManager.FactorNewPage(MainHost.Instance.Project.PageManager.RootProjectFolder!);
        page.Name = "Kontakt";
        page.Store(StoreInformation.All);

        var create = new BackupCreateWizardComponent();
        var createModel = model<BackupCreateWizardComponentModel>(create);
        createModel.StoreInNormalLocation = true;
        createModel.NormalLocationFolderPath = Path.Combine(_fixture.Root.FullName, "Sicherungen");
        process(create);
        Assert.Null(createModel.ProcessingException);
        var zip = createModel.BackupResult!.ResultingFileOrFolderPath!;
        Assert.True(File.Exists(zip));

        // The restore checks the project's widgets with the online library: the backend stand-in answers.
        using var backend = OnlineLibraryTests.Backend.Start(Path.Combine(_fixture.Root.FullName, "backend"));
        var restore = restoreWizard();
        var restoreModel = model<BackupRestoreWizardComponentModel>(restore);
        restoreModel.SelectedBackup = new BackupArchiveFileInfo(zip).ToViewModel();
        restoreModel.NewFolderName = "Wiederhergestellt-" + Guid.NewGuid().ToString("N");
        _restored = new DirectoryInfo(Path.Combine(MainHost.Instance.FolderStorageManager.ProjectsFolder.FullName, restoreModel.NewFolderName));
        process(restore);

        Assert.Null(restoreModel.ProcessingException);
        Assert.Equal(_restored.FullName, restoreModel.Result.ProjectFolderPathToLoad);
        MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_restored));
        Assert.Equal(restoreModel.NewFolderName, MainHost.Instance.Project.SettingsGeneral.WebName);
        Assert.Contains(MainHost.Instance.Project.PageManager.GetAllPagesFlat(), p => p.Name == "Kontakt");
    }

    [Fact]
    public void ARestoreRetriedAfterAFailedOneEndsWithoutTheEarlierError()
    {
        var create = new BackupCreateWizardComponent();
        var createModel = model<BackupCreateWizardComponentModel>(create);
        createModel.StoreInNormalLocation = true;
        createModel.NormalLocationFolderPath = Path.Combine(_fixture.Root.FullName, "Sicherungen");
        process(create);

        using var backend = OnlineLibraryTests.Backend.Start(Path.Combine(_fixture.Root.FullName, "backend"));
        var restore = restoreWizard();
        var restoreModel = model<BackupRestoreWizardComponentModel>(restore);
        restoreModel.NewFolderName = "Wiederhergestellt-" + Guid.NewGuid().ToString("N");
        _restored = new DirectoryInfo(Path.Combine(MainHost.Instance.FolderStorageManager.ProjectsFolder.FullName, restoreModel.NewFolderName));
        // First without a backup chosen; the user goes back, chooses one and starts again.
        process(restore);
        Assert.NotNull(restoreModel.ProcessingException);
        restoreModel.SelectedBackup = new BackupArchiveFileInfo(createModel.BackupResult!.ResultingFileOrFolderPath!).ToViewModel();
        process(restore);

        Assert.Null(restoreModel.ProcessingException);
        Assert.Equal(_restored.FullName, restoreModel.Result.ProjectFolderPathToLoad);
    }

    [Fact]
    public void WithTheRecommendedSettingsTheBackupGoesToTheWebServerWithTheShopsOnlineData()
    {
        // The website is published by FTP (the server of tests/SyvaZa.Runtime.Tests/servers.sh); its shop's web API
        // is answered by the backend stand-in under the website's address.
        var project = MainHost.Instance.Project;
        var serverFolder = "/home/syvazatest/remote/backup-" + Guid.NewGuid().ToString("N");
        project.SettingsPublishing.PublishingServer = new WebPublishingServer
        {
            WebPublishingProtocol = WebPublishingProtocolType.Ftp, ServerName = "127.0.0.1", Port = 2121,
            UserName = "syvazatest", Password = "syvazatest-pw", ServerFolder = serverFolder,
        };
        project.SettingsPublishing.Store();
        new ShopSettingsController(project.CreateShopContext()).WantOnlineShop = true;
        project.SettingsDynamic.PersistValue("shop-api-key", "richtig");
        var shopData = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "backend", "shop"));
        File.WriteAllText(Path.Combine(shopData.FullName, "orders.json"), """[ { "id": 1, "customer": "Anna" } ]""");
        File.WriteAllText(Path.Combine(shopData.FullName, "accounts.json"), """[ { "id": 7, "email": "anna@example.com" } ]""");
        File.WriteAllText(Path.Combine(shopData.FullName, "api-key.txt"), "richtig");
        using var backend = OnlineLibraryTests.Backend.Start(shopData.Parent!.FullName);
        project.SettingsGeneral.WwwAddress = backend.Url;
        project.SettingsGeneral.Store();

        var create = new BackupCreateWizardComponent();
        var createModel = model<BackupCreateWizardComponentModel>(create);
        // The welcome page's "recommended settings" link.
        typeof(BackupCreateWizardWelcomeComponent).GetMethod("doSetModelToDefaults", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new BackupCreateWizardWelcomeComponent(), [createModel]);
        Assert.True(createModel.StoreOnMyWebserver && createModel.BackupDownloadOnlineData);
        createModel.NormalLocationFolderPath = Path.Combine(_fixture.Root.FullName, "Sicherungen");
        process(create);

        Assert.Null(createModel.ProcessingException);
        var zip = createModel.BackupResult!.ResultingFileOrFolderPath!;
        Assert.Equal(File.ReadAllBytes(zip), File.ReadAllBytes(Path.Combine(serverFolder, "_backups", Path.GetFileName(zip))));

        var restore = restoreWizard();
        var restoreModel = model<BackupRestoreWizardComponentModel>(restore);
        restoreModel.SelectedBackup = new BackupArchiveFileInfo(zip).ToViewModel();
        restoreModel.NewFolderName = "Wiederhergestellt-" + Guid.NewGuid().ToString("N");
        _restored = new DirectoryInfo(Path.Combine(MainHost.Instance.FolderStorageManager.ProjectsFolder.FullName, restoreModel.NewFolderName));
        process(restore);

        Assert.Null(restoreModel.ProcessingException);
        Assert.Contains("Anna", File.ReadAllText(Path.Combine(_restored.FullName, "online-data", "shop", "orders.json")));
        Assert.Contains("anna@example.com", File.ReadAllText(Path.Combine(_restored.FullName, "online-data", "shop", "accounts.json")));
    }

    [Fact]
    public void TheRecommendedBackupSettingsStoreOnTheWebServerOfAFolderTarget()
    {
        MainHost.Instance.Project.SettingsPublishing.PublishingServer = new WebPublishingServer
        {
            WebPublishingProtocol = WebPublishingProtocolType.FileCopy, ServerFolder = Path.Combine(_fixture.Root.FullName, "Webserver"),
        };
        var configuration = new BackupConfigurationComponentModel();

        typeof(BackupConfigurationGeneralComponent).GetMethod("doSetModelToDefaults", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(new BackupConfigurationGeneralComponent(), [configuration]);

        Assert.True(configuration.StoreOnMyWebserver);
    }

    [Fact]
    public void SavedBackupSettingsOtherThanTheRecommendedOnesAreNotShownAsRecommended()
    {
        new ProjectBackupSettings(MainHost.Instance.Project, MainHost.Instance).WantScheduledBackup = false;
        // The dialog's model, otherwise as the recommended settings fill it.
        var configuration = new BackupConfigurationComponentModel();
        var general = new BackupConfigurationGeneralComponent { Model = configuration };
        typeof(BackupConfigurationGeneralComponent).GetMethod("doSetModelToDefaults", BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(general, [configuration]);

        // As the dialog's first page opens and loads the saved settings.
        typeof(BackupConfigurationGeneralComponent).GetMethod("checkFillModel", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(general, null);

        Assert.False(configuration.WantBackups);
        Assert.False((bool)typeof(BackupConfigurationGeneralComponent).GetField("isRecommendedSettings", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(general)!);
    }

    [Fact]
    public void ABackupOnlyToTheWebServerNeedsNoLocalFolder()
    {
        var serverFolder = Path.Combine(_fixture.Root.FullName, "Webserver");
        MainHost.Instance.Project.SettingsPublishing.PublishingServer = new WebPublishingServer
        {
            WebPublishingProtocol = WebPublishingProtocolType.FileCopy, ServerFolder = serverFolder,
        };
        var create = new BackupCreateWizardComponent();
        var createModel = model<BackupCreateWizardComponentModel>(create);
        // Only "on my web server" is ticked; the local folder field is left empty.
        createModel.StoreInNormalLocation = false;
        createModel.StoreOnMyWebserver = true;
        createModel.NormalLocationFolderPath = string.Empty;

        process(create);

        Assert.Null(createModel.ProcessingException);
        Assert.True(File.Exists(Path.Combine(serverFolder, "_backups", Path.GetFileName(createModel.BackupResult!.ResultingFileOrFolderPath!))));
    }

    [Fact]
    public void ARestoreWithoutABackupFileEndsOnTheErrorPageWithNoProjectToOpen()
    {
        var restore = restoreWizard();
        var restoreModel = model<BackupRestoreWizardComponentModel>(restore);
        restoreModel.NewFolderName = "Wiederhergestellt-" + Guid.NewGuid().ToString("N");

        process(restore);

        Assert.NotNull(restoreModel.ProcessingException);
        Assert.False(string.IsNullOrWhiteSpace(restoreModel.ErrorText));
        Assert.Null(restoreModel.Result.ProjectFolderPathToLoad);
    }
}
