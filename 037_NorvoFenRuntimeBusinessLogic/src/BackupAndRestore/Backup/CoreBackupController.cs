using Newtonsoft.Json;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.Base;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Locator;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

/// <summary>
/// Saves a loaded website project into a backup (through a <see cref="BackupTargetWriterBase"/>):
/// the project folder's files at the backup's root, chosen by <see cref="CoreBackupInformation"/>,
/// and <see cref="BackupInfoFileName"/> describing the backup, the website's online data below
/// <see cref="OnlineDataFolderName"/>; a copy goes to the web server (<see cref="WebServerBackupFolderName"/>) when
/// wanted. Restored by <see cref="Restore.ProjectRestoreBackupController"/> (the online data lie in the restored project).
/// </summary>
public sealed class CoreBackupController
{
    /// <summary>Written at the backup's root: what was saved, from which website, when.</summary>
    public const string BackupInfoFileName = @"backup-info.json";

    /// <summary>The user's downloaded layouts and widgets lie below this folder of the backup.</summary>
    public const string UserFilesFolderName = @"_backup-user-files";

    public const string UserLayoutsFolderName = @"layouts";
    public const string UserWidgetsFolderName = @"widgets";

    /// <summary>The website's online data (what its scripts keep on the web server) lie below this folder of the backup.</summary>
    public const string OnlineDataFolderName = @"online-data";

    /// <summary>The folder below the publishing target's folder that takes the backups on the web server.</summary>
    public const string WebServerBackupFolderName = @"_backups";

    private readonly WebProject _project;
    private readonly IGlobalFolderEnvironment? _environment;
    private readonly BackupTargetWriterBase _target;

    public CoreBackupController(
        WebProject project,
        IGlobalFolderEnvironment? environment,
        ICachingEnvironment? cachingEnvironment,
        LayoutAndVariantLocatorBase? layoutAndVariantLocator,
        BackupTargetWriterBase target)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        _environment = environment ?? project.Context?.GlobalFolderEnvironment;
        _target = target ?? throw new ArgumentNullException(nameof(target));
        CachingEnvironment = cachingEnvironment;
        LayoutAndVariantLocator = layoutAndVariantLocator;
    }

    public ICachingEnvironment? CachingEnvironment { get; }

    public LayoutAndVariantLocatorBase? LayoutAndVariantLocator { get; }

    public Task<CoreBackupResult> CreateBackupAsync(CoreBackupInformation information, CancellationToken cancellationToken = default) =>
        Task.Run(() => CreateBackup(information, new Cancelable(cancellationToken)), cancellationToken);

    public CoreBackupResult CreateBackup(CoreBackupInformation information, Cancelable? cancelable = null)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        cancelable ??= information.Progress ?? (information.CancellationToken.CanBeCanceled ? new Cancelable(information.CancellationToken) : null);
        if (!_project.IsLoaded || _project.BaseFolderPath == null) throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        var cloudFolders = cloudBackupFolders(information);
        var onlineData = information.DownloadOnlineData && addOnlineData(cancelable);

        var root = _project.BaseFolderPath;
        cancelable?.CheckThrowCancel("Sammle die Dateien des Projekts …");
        foreach (var file in root.EnumerateFiles(@"*", SearchOption.AllDirectories))
        {
            var relative = file.FullName.Substring(root.FullName.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Replace('\\', '/');
            // The online data just fetched replace those an earlier restore brought into the project.
            if (onlineData && relative.StartsWith(OnlineDataFolderName + @"/", StringComparison.OrdinalIgnoreCase)) continue;
            if (wantFile(relative, information)) _target.AddFile(file.FullName, relative);
        }

        if (information.IncludeCurrentLayout && !information.CopyWholeProjectRootTree) addCurrentLayout();
        if (information.WantBackupUserLayoutsAndWidgets) addUserLayoutsAndWidgets();

        _target.AddText(JsonConvert.SerializeObject(new BackupInfo
        {
            WebName = _project.SettingsGeneral.WebName,
            CreatedAt = DateTime.Now,
            IncludeMedia = information.IncludeMedia || information.CopyWholeProjectRootTree,
            IncludeTemplates = information.IncludeTemplates || information.CopyWholeProjectRootTree,
            IncludeOutputFolder = information.IncludeOutputFolder || information.CopyWholeProjectRootTree,
        }, Formatting.Indented), BackupInfoFileName);

        var destination = !information.WantRegularDestination && cloudFolders.Count > 0
            ? cloudFolders[0]
            : information.BackupDestinationFolderPath
              ?? _environment?.FolderStorageManager.BackupFolder
              ?? throw new InvalidOperationException("Es ist kein Zielordner für die Sicherung angegeben.");
        cancelable?.CheckThrowCancel("Schreibe die Sicherung …");
        var filePath = _target.Finish(destination, cancelable);
        if (information.WantPublishToWebServer) publishToWebServer(filePath, cancelable);

        // The cloud services synchronise their folders themselves: a copy there goes to the cloud.
        foreach (var cloudFolder in cloudFolders.Where(f => !string.Equals(f.FullName, destination.FullName, StringComparison.OrdinalIgnoreCase)))
        {
            cancelable?.CheckThrowCancel("Kopiere die Sicherung in die Cloud …");
            cloudFolder.Create();
            File.Copy(filePath, Path.Combine(cloudFolder.FullName, Path.GetFileName(filePath)), true);
        }

        return new CoreBackupResult { ResultingFileOrFolderPath = filePath };
    }

    /// <summary>
    /// The online data of the published website: the orders and customer accounts its shop keeps on the server, from
    /// the shop's web API under the website's address. A website without shop or address has none (false).
    /// </summary>
    private bool addOnlineData(Cancelable? cancelable)
    {
        var shop = _project.CreateShopContext();
        if (!new ShopSettingsController(shop).WantOnlineShop ||
            string.IsNullOrWhiteSpace(_project.SettingsGeneral.BeautifiedWwwAddress) && string.IsNullOrWhiteSpace(_project.SettingsPublishing.PublishingServer?.Domain)) return false;

        cancelable?.CheckThrowCancel("Lade die Online-Daten der Website …");
        var caller = new ShopBackendWebApiCaller(new ShopBackendWebApiCallerInformation
        {
            Cancelable = cancelable,
            Project = shop,
            ShopWebApiCallingExecutor = new DirectShopWebApiCallingExecutor(),
            FetchFrom = ShopBackendWebApiCallerFetchSource.LiveWebServer,
        });
        _target.AddText(caller.GetOrders().OrdersJson, OnlineDataFolderName + @"/shop/orders.json");
        _target.AddText(caller.GetAccounts().AccountsJson, OnlineDataFolderName + @"/shop/accounts.json");
        return true;
    }

    /// <summary>Sends the backup file through the engine of the project's publishing target into its <see cref="WebServerBackupFolderName"/>.</summary>
    private void publishToWebServer(string filePath, Cancelable? cancelable)
    {
        var server = _project.SettingsPublishing.PublishingServer;
        // No target set: the website has no web server yet.
        if (server.IsEmpty && server.WebPublishingProtocol != WebPublishingProtocolType.ProducerHosting) return;

        cancelable?.CheckThrowCancel("Lade die Sicherung auf den Webserver …");
        Task.Run(async () =>
        {
            await using var engine = PublishingEngineFactory.Create(server, null);
            await engine.OpenAsync(new OpenInformation()).ConfigureAwait(false);
            var send = new SendFileInformation();
            send.Files.Add(new SingleSendFileInformation { LocalFilePath = filePath, RemoteFolderPath = PublishEngineManager.combineRemote(server.ServerFolder, WebServerBackupFolderName) });
            await engine.SendFileAsync(send).ConfigureAwait(false);
            await engine.CloseAsync(new CloseInformation()).ConfigureAwait(false);
        }).GetAwaiter().GetResult();
    }

    /// <summary>The shop's web API called with a plain web client of this run.</summary>
    private sealed class DirectShopWebApiCallingExecutor : IShopWebApiCallingExecutor
    {
        public void DoCallShopWebApi(ShopWebApiCalleeDelegate del)
        {
            using var client = new NorvoFen.RuntimeBase.Http.WebClientEnhanced();
            del(client);
        }
    }

    /// <summary>The backup folders of the chosen cloud services; a service that is not on this computer fails the backup.</summary>
    private static List<DirectoryInfo> cloudBackupFolders(CoreBackupInformation information)
    {
        var folders = new List<DirectoryInfo>();
        foreach (var name in information.CloudLocationUniqueNames?.Where(n => !string.IsNullOrWhiteSpace(n)) ?? Enumerable.Empty<string>())
        {
            var folder = Cloud.CloudLocationController.GetLocation(name)?.BackupFolderPath
                         ?? throw new InvalidOperationException($"Der Cloud-Speicher „{name}“ ist auf diesem Computer nicht eingerichtet.");
            folders.Add(folder);
        }

        return folders;
    }

    private static bool wantFile(string relative, CoreBackupInformation information)
    {
        // The lock files are held open by the running program and say nothing about the content.
        if (relative.Equals(ProjectDatabaseInformationSqlCe.DatabaseFolderName + @"/" + ProjectUsageHelper.UsageFileName, StringComparison.OrdinalIgnoreCase) ||
            relative.Equals(ProjectDatabaseInformationSqlCe.DatabaseFolderName + @"/" + ProjectLockManager.LockFileName, StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }
        // Snapshots stay out of backups (the backup wizard tells so) and out of each other.
        if (relative.StartsWith(Snapshots.Manage.SnapshotHelpers.SnapshotsFolderName + @"/", StringComparison.OrdinalIgnoreCase)) return false;
        if (information.CopyWholeProjectRootTree) return true;

        var top = relative.Split('/')[0];
        if (relative.IndexOf('/') < 0) return true;
        if (top.Equals(ProjectDatabaseInformationSqlCe.DatabaseFolderName, StringComparison.OrdinalIgnoreCase) ||
            top.Equals(WebProjectSettingsBase.SettingsFolderName, StringComparison.OrdinalIgnoreCase)) return true;
        if (top.Equals(@"media", StringComparison.OrdinalIgnoreCase)) return information.IncludeMedia;
        if (top.Equals(FolderScopeSearchHelper.ProjectLayoutsFolderName, StringComparison.OrdinalIgnoreCase) ||
            top.Equals(FolderScopeSearchHelper.ProjectArticleStylesFolderName, StringComparison.OrdinalIgnoreCase) ||
            top.Equals(ArticleGroupExporter.ProjectArticleGroupsFolderName, StringComparison.OrdinalIgnoreCase)) return information.IncludeTemplates;
        if (top.Equals(WebProjectSettingsOutput.DefaultOutputFolderName, StringComparison.OrdinalIgnoreCase)) return information.IncludeOutputFolder;
        // The preview is made again on each start.
        if (top.Equals(WebProjectSettingsOutput.DefaultPreviewFolderName, StringComparison.OrdinalIgnoreCase)) return false;
        return true;
    }

    /// <summary>
    /// A downloaded layout (user scope) goes into the backup's project layouts folder, so that the
    /// restored project finds it on another computer. The project's own and the shipped ones don't.
    /// </summary>
    private void addCurrentLayout()
    {
        var layout = _project.GetLayout(false);
        if (layout == null || layout.Scope != FolderScope.GlobalOnly || !layout.BaseFolderPath.Exists) return;
        addFolder(layout.BaseFolderPath, FolderScopeSearchHelper.ProjectLayoutsFolderName + @"/" + layout.FolderName);
    }

    private void addUserLayoutsAndWidgets()
    {
        var storage = _environment?.FolderStorageManager;
        if (storage == null) return;
        addFolder(storage.GlobalLayoutsFolder, UserFilesFolderName + @"/" + UserLayoutsFolderName);
        addFolder(storage.WidgetsFolder, UserFilesFolderName + @"/" + UserWidgetsFolderName);
    }

    private void addFolder(DirectoryInfo folder, string basePath)
    {
        if (!folder.Exists) return;
        foreach (var file in folder.EnumerateFiles(@"*", SearchOption.AllDirectories))
        {
            _target.AddFile(file.FullName, basePath + @"/" + file.FullName.Substring(folder.FullName.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar).Replace('\\', '/'));
        }
    }

    /// <summary>The contents of <see cref="BackupInfoFileName"/>.</summary>
    public sealed class BackupInfo
    {
        public string? WebName { get; set; }
        public DateTime CreatedAt { get; set; }
        public bool IncludeMedia { get; set; }
        public bool IncludeTemplates { get; set; }
        public bool IncludeOutputFolder { get; set; }
    }
}
