/*
 * Supplies the folders, caches, preview URLs and backend access that the shared runtime business
 * logic asks for through its environment interfaces. The constructor finds the packaging and
 * installation folders by walking up from the app base directory unless they are passed in. It
 * then builds a FolderStorageManager that reads those folders back through
 * GetAlternativeFolderPath, and web fonts whose backend calls are forwarded to a pluggable caller.
 * Caches are created on first access. Preview URLs stay empty until ConfigureLocalPreviewUrls
 * points them at file URLs for a project. Several interfaces get fixed null, empty or no-op
 * answers.
 */
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

internal sealed class AutomationFolderEnvironment : IGlobalFolderEnvironment, IFolderStorageEnvironment, NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup.IBackupEnvironment, ICachingEnvironment, IPersistanceEnvironment, IPreviewOutputWebServerEnvironment, IPhpCheckEnvironment, IFreewareVersionNoticeFetcher, IWebNotificationEnvironment, IWebFontsProvider, IBackendServerCaller, IAdditionalClientSettingsEnvironment
{
    /// <summary>
    /// Serialises reads of the web font catalogue in AllFonts.
    /// </summary>
    private readonly object _webFontsLock = new object();

    private readonly DirectoryInfo _rootInstallationFolderPath;

    private readonly DirectoryInfo _packagingFolderPath;

    private readonly IBackendServerCaller _webFontsBackend;

    private readonly WebFontsBusinessController _webFonts;

    private DataCacheManager _sqlCacheManager;

    private MemCacheManager _memCacheManager;

    private string _externalPreviewBaseFullRootAbsoluteUrl = string.Empty;

    private string _previewWebServerGetFileUrl = string.Empty;

    private string _internalPreviewBaseFullAbsoluteUrl;

    private string _externalPreviewBaseFullAbsoluteUrl;

    private string _previewWebServerInlineEditingBaseUrl = string.Empty;

    public bool ReloadWebProjectOnFolderPathChange { get; set; } = true;

    public FolderStorageManager FolderStorageManager { get; }

    /// <summary>
    /// Copies the catalogue to an array under the lock. It throws when the catalogue is null or
    /// empty instead of returning nothing; per the message, this aborts the build so existing web
    /// fonts are kept.
    /// </summary>
    public IEnumerable<GoogleFontModel> AllFonts
    {
        get
        {
            lock (_webFontsLock)
            {
                IEnumerable<GoogleFontModel> allFonts = _webFonts.AllFonts;
                GoogleFontModel[] source;
                if (allFonts == null)
                {
                    source = null;
                }
                else
                {
                    source = allFonts.ToArray();
                }
                GoogleFontModel[] fonts = source;
                if (fonts == null || fonts.Length <= 0)
                {
                    throw new InvalidOperationException("Der Webfont-Katalog ist nicht verfügbar. Prüfen Sie die Internetverbindung und erstellen Sie die Website erneut. Der Vorgang wird abgebrochen, damit vorhandene Webfonts erhalten bleiben.");
                }
                return fonts;
            }
        }
    }

    DirectoryInfo IAdditionalClientSettingsEnvironment.MiscSettingsFolderPath => FolderStorageManager.MiscSettingsFolderPath;

    FolderStorageManager IGlobalFolderEnvironment.FolderStorageManager => FolderStorageManager;

    public AutomationFolderEnvironment(DirectoryInfo rootInstallationFolderPath = null, DirectoryInfo packagingFolderPath = null, IBackendServerCaller webFontsBackend = null)
    {
        _packagingFolderPath = packagingFolderPath ?? FindPackagingFolder();
        // The installation folder falls back first to the parent of the packaging folder, and only
        // then to its own upward search.
        _rootInstallationFolderPath = rootInstallationFolderPath ?? _packagingFolderPath?.Parent ?? FindRootInstallationFolder();
        // Both folder fields are assigned before this line, so any GetAlternativeFolderPath call
        // the storage manager makes sees them.
        FolderStorageManager = new FolderStorageManager(this);
        _webFontsBackend = webFontsBackend ?? new AutomationWebFontsBackend();
        // This instance is passed in three roles, so font lookups and backend calls come back
        // through the explicit interface members below.
        _webFonts = new WebFontsBusinessController(this, this, this);
    }

    string IPhpCheckEnvironment.HighLevelExpandParameters(string url)
    {
        return ExpandCommonUrlParameters(url) ?? string.Empty;
    }

    string IPhpCheckEnvironment.GetOnlineCommandUrl(string command)
    {
        return command ?? string.Empty;
    }

    /// <summary>
    /// Created and initialised with a default configuration on first access, then reused for the
    /// object's lifetime.
    /// </summary>
    DataCacheManager ICachingEnvironment.SqlCacheManager
    {
        get
        {
            if (_sqlCacheManager is null)
            {
                _sqlCacheManager = new DataCacheManager();
                _sqlCacheManager.Initialize(new DataCacheManagerConfiguration());
            }
            return _sqlCacheManager;
        }
    }

    MemCacheManager ICachingEnvironment.MemCacheManager
    {
        get
        {
            if (_memCacheManager is null)
            {
                _memCacheManager = new MemCacheManager();
                _memCacheManager.Initialize(new MemCacheManagerConfiguration());
            }
            return _memCacheManager;
        }
    }

    /// <summary>
    /// Unlike the cache managers, a new SystemCache is returned on every access.
    /// </summary>
    ISystemCache IPersistanceEnvironment.SystemCache => new SystemCache(this);

    /// <summary>
    /// Null until ConfigureLocalPreviewUrls runs, while the other preview URLs start as empty
    /// strings.
    /// </summary>
    string IPreviewOutputWebServerEnvironment.InternalPreviewBaseFullAbsoluteUrl => _internalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullAbsoluteUrl => _externalPreviewBaseFullAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.ExternalPreviewBaseFullRootAbsoluteUrl => _externalPreviewBaseFullRootAbsoluteUrl;

    string IPreviewOutputWebServerEnvironment.PreviewWebServerGetFileUrl => _previewWebServerGetFileUrl;

    string IPreviewOutputWebServerEnvironment.PreviewWebServerInlineEditingBaseUrl => _previewWebServerInlineEditingBaseUrl;

    string IPreviewOutputWebServerEnvironment.ApacheInternalPreviewBaseFullAbsoluteUrl => string.Empty;

    string IPreviewOutputWebServerEnvironment.ApacheExternalPreviewBaseFullAbsoluteUrl => string.Empty;

    /// <summary>
    /// Always reports no notice.
    /// </summary>
    FetchedVersionNotice IFreewareVersionNoticeFetcher.Fetch()
    {
        return null;
    }

    void IWebNotificationEnvironment.NotifyWebsitePublished(WebProject webProject)
    {
    }

    /// <summary>
    /// The backend members forward to the injected caller, or to AutomationWebFontsBackend when
    /// none was given.
    /// </summary>
    IEnumerable<Tuple<string, object>> IBackendServerCaller.CallServer(IEnumerable<Tuple<string, object>> information, bool allowOffline)
    {
        return _webFontsBackend.CallServer(information, allowOffline);
    }

    bool IBackendServerCaller.IsOnline => _webFontsBackend.IsOnline;

    byte[] IBackendServerCaller.DirectDownloadData(string url, string userAgent)
    {
        return _webFontsBackend.DirectDownloadData(url, userAgent);
    }

    /// <summary>
    /// Null or whitespace is returned unchanged; otherwise only %VAR% environment variables are
    /// expanded.
    /// </summary>
    public string ExpandCommonUrlParameters(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            return url;
        }
        return Environment.ExpandEnvironmentVariables(url);
    }

    /// <summary>
    /// Points the internal preview URL at the project's preview folder and the external URLs at its
    /// output folder. Inline editing points to ApplicationResources\InlineEditing. The project's
    /// in-memory cache is cleared after the URLs change.
    /// </summary>
    public void ConfigureLocalPreviewUrls(WebProject project)
    {
        DirectoryInfo previewFolder = project.SettingsOutput.GetPreviewBaseFolder();
        DirectoryInfo publishFolder = project.SettingsOutput.GetOutputBaseFolder();
        _internalPreviewBaseFullAbsoluteUrl = ToFileBaseUrl(previewFolder, trailingSlash: false);
        _externalPreviewBaseFullAbsoluteUrl = ToFileBaseUrl(publishFolder, trailingSlash: false);
        _externalPreviewBaseFullRootAbsoluteUrl = ToFileBaseUrl(publishFolder, trailingSlash: true) ?? string.Empty;
        _previewWebServerGetFileUrl = _internalPreviewBaseFullAbsoluteUrl ?? string.Empty;
        _previewWebServerInlineEditingBaseUrl = ToFileBaseUrl(FolderStorageManager.ApplicationResourcesFolder?.CombineDirectory("InlineEditing"), trailingSlash: false) ?? string.Empty;
        project.ClearInMemoryCache();
    }

    /// <summary>
    /// Only Packaging and RootInstallationFolder are overridden; every other kind gets null.
    /// </summary>
    public DirectoryInfo GetAlternativeFolderPath(FolderStorageKind kind)
    {
        return kind switch
        {
            FolderStorageKind.Packaging => _packagingFolderPath,
            FolderStorageKind.RootInstallationFolder => _rootInstallationFolderPath,
            _ => null,
        };
    }

    /// <summary>
    /// Walks from the base directory towards the root, trying three relative paths at each level
    /// and returning the first that exists. Example: from C:\app\bin it checks
    /// C:\app\bin\NorvoFenMain\Bin\Packaging, C:\app\bin\Bin\Packaging and C:\app\bin\Packaging,
    /// then repeats the checks from C:\app.
    /// </summary>
    private static DirectoryInfo FindPackagingFolder()
    {
        for (DirectoryInfo directory = new DirectoryInfo(AppContext.BaseDirectory); directory != null; directory = directory.Parent)
        {
            DirectoryInfo candidate = directory.CombineDirectory("NorvoFenMain\\Bin\\Packaging");
            if (candidate != null && candidate.Exists)
            {
                return candidate;
            }
            candidate = directory.CombineDirectory("Bin\\Packaging");
            if (candidate != null && candidate.Exists)
            {
                return candidate;
            }
            candidate = directory.CombineDirectory("Packaging");
            if (candidate != null && candidate.Exists)
            {
                return candidate;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the folder that directly contains a Packaging folder, meaning the directory itself
    /// or its Bin subfolder. This gives the same parent that the constructor derives from a found
    /// packaging folder.
    /// </summary>
    private static DirectoryInfo FindRootInstallationFolder()
    {
        for (DirectoryInfo directory = new DirectoryInfo(AppContext.BaseDirectory); directory != null; directory = directory.Parent)
        {
            if (directory.CombineDirectory("Packaging")?.Exists ?? false)
            {
                return directory;
            }
            if (directory.CombineDirectory("Bin\\Packaging")?.Exists ?? false)
            {
                return directory.CombineDirectory("Bin");
            }
        }
        return null;
    }

    private static string ToFileBaseUrl(DirectoryInfo folder, bool trailingSlash)
    {
        if (folder == null)
        {
            return null;
        }
        string fullPath = Path.GetFullPath(folder.FullName);
        if (!fullPath.EndsWith(Path.DirectorySeparatorChar))
        {
            fullPath += Path.DirectorySeparatorChar;
        }
        string absoluteUri = new Uri(fullPath).AbsoluteUri;
        if (!trailingSlash)
        {
            return absoluteUri.TrimEnd('/');
        }
        return absoluteUri;
    }
}
