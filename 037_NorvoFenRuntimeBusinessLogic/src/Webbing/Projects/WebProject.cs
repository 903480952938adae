using NorvoFen.Data.Abstract;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// A website project: a folder with its database (content/content.sdf), its settings
/// (settings/*.xml) and its files. A program's host makes one instance with its context, loads a
/// project folder into it, works on it through the managers and closes it again.
/// </summary>
public partial class WebProject : IDisposable
{
    private IDataQuerier? _dataQuerier;
    private WebPageManager? _pageManager;
    private WebDependencyManager? _dependencyManager;
    private WebUserManager? _userManager;
    private readonly Dictionary<Type, object> _areaStates = new();
    private WebProjectSettingsGeneral? _settingsGeneral;
    private WebProjectSettingsOutput? _settingsOutput;
    private WebProjectSettingsDynamic? _settingsDynamic;

    public WebProject(WebProjectContext context, ReadOnlyMode mode)
    {
        Context = context ?? throw new ArgumentNullException(nameof(context));
        ReadOnlyMode = mode;
    }

    public WebProjectContext Context { get; }

    public ReadOnlyMode ReadOnlyMode { get; }

    public WebProjectEvents Events { get; } = new();

    /// <summary>The project folder; null while no project is loaded.</summary>
    public DirectoryInfo? BaseFolderPath { get; private set; }

    public bool IsLoaded { get; private set; }

    public bool IsEmpty => !IsLoaded;

    /// <summary>True while the project is opened through QuickLoad (no notifications, nothing kept open for long).</summary>
    public bool IsQuickLoaded { get; private set; }

    public ProjectDatabaseInformationBase? DatabaseInformation { get; private set; }

    /// <summary>The querier of the project database; null while no project is loaded.</summary>
    public IDataQuerier? DataQuerier => _dataQuerier;

    public bool HasDataQuerier => _dataQuerier != null;

    public WebPageManager PageManager => _pageManager ??= new WebPageManager(this);

    /// <summary>The pages marked to be built again (one per loaded project).</summary>
    public WebDependencyManager DependencyManager => _dependencyManager ??= new WebDependencyManager(this);

    public WebUserManager UserManager => _userManager ??= new WebUserManager(this);

    public WebAttributeManager AttributeManager => AreaState(() => new WebAttributeManager(this));

    /// <summary>
    /// The object of one area that lives as long as the loaded project (a manager, a settings
    /// group): made on first use, forgotten by Clear. Each area's part of this partial class
    /// exposes its objects through this, e.g. <c>public X XManager => AreaState(() => new X(this));</c>.
    /// </summary>
    internal T AreaState<T>(Func<T> create) where T : class
    {
        lock (_areaStates)
        {
            if (_areaStates.TryGetValue(typeof(T), out var existing)) return (T)existing;
            var created = create();
            _areaStates[typeof(T)] = created;
            return created;
        }
    }

    public WebProjectSettingsGeneral SettingsGeneral => _settingsGeneral ?? throw notLoaded();

    public WebProjectSettingsOutput SettingsOutput => _settingsOutput ?? throw notLoaded();

    public WebProjectSettingsDynamic SettingsDynamic => _settingsDynamic ?? throw notLoaded();

    /// <summary>Opens the project in the given folder (or file inside it), with all notifications.</summary>
    public void Load(ZspFileOrDirectoryInfo fileOrFolderPath) => load(fileOrFolderPath, false);

    /// <summary>
    /// Opens the project as Load does, but without the Loading/Loaded notifications: for a short
    /// look into a project (a check, a copy, an import source).
    /// </summary>
    public void QuickLoad(ZspFileOrDirectoryInfo? fileOrFolderPath) => load(fileOrFolderPath, true);

    private void load(ZspFileOrDirectoryInfo? fileOrFolderPath, bool quick)
    {
        if (fileOrFolderPath == null) throw new ArgumentNullException(nameof(fileOrFolderPath));
        if (IsLoaded) Close(WaitFinishedInfo.None, true);

        if (!new WebProjectHelper().IsValidWebPath(fileOrFolderPath))
        {
            throw new InvalidOperationException($"Der Pfad „{fileOrFolderPath.FullName}“ ist kein gültiges Webprojekt.");
        }

        var folder = new DirectoryInfo(WebProjectHelper.NormalizeWebProjectPath(fileOrFolderPath)!);
        var check = new WebProjectCheckOpenEventArgs(folder);
        Events.CheckOpen.Raise(this, check);
        if (!check.Success)
        {
            throw new WebProjectOpenRefusedException(
                $"Das Webprojekt „{folder.FullName}“ darf nicht geöffnet werden{(string.IsNullOrEmpty(check.Reason) ? "." : ": " + check.Reason)}");
        }

        if (!quick) Events.Loading.Raise(this, EventArgs.Empty);

        ProjectDatabaseInformationBase database = new ProjectDatabaseInformationSqlCe(folder);
        if (database.SafeConfigFilePath != null) database = new Publishing.SqlServerProjectDatabaseInformation(folder);
        var isReadOnly = ReadOnlyMode is ReadOnlyMode.ReadOnly or ReadOnlyMode.READ_SINGLE_FILES_FROM_DISK;
        if (!isReadOnly) Upgrading.Core.UpdateProgramRequiredException.CheckThrow(folder);
        var querier = database.CreateQuerier(Context.CachingEnvironment?.SqlCacheManager, isReadOnly);
        if (!isReadOnly) ProjectDatabaseSchema.Update(querier);

        BaseFolderPath = folder;
        DatabaseInformation = database;
        _dataQuerier = querier;
        _settingsGeneral = new WebProjectSettingsGeneral(this);
        _settingsOutput = new WebProjectSettingsOutput(this);
        _settingsDynamic = new WebProjectSettingsDynamic(folder);
        _settingsGeneral.Load();
        _settingsOutput.Load();
        IsQuickLoaded = quick;
        IsLoaded = true;

        LogCentral.SafeLogInfo($"Webprojekt „{folder.FullName}“ geöffnet ({ReadOnlyMode}{(quick ? ", schnell" : string.Empty)}).");
        if (!quick) Events.Loaded.Raise(this, EventArgs.Empty);
    }

    /// <summary>
    /// Closes the loaded project. A CheckClose veto keeps it open (result false) unless
    /// <paramref name="force"/> is set.
    /// </summary>
    public bool Close(WaitFinishedInfo waitFinishedInfo, bool force = false)
    {
        if (!IsLoaded) return true;

        if (!force)
        {
            var check = new WebProjectCheckCloseEventArgs();
            Events.CheckClose.Raise(this, check);
            if (!check.Success) return false;
        }

        var notify = !IsQuickLoaded;
        if (notify) Events.Closing.Raise(this, EventArgs.Empty);
        var folder = BaseFolderPath;
        Clear();
        LogCentral.SafeLogInfo($"Webprojekt „{folder?.FullName}“ geschlossen.");
        if (notify) Events.Closed.Raise(this, EventArgs.Empty);
        return true;
    }

    /// <summary>Forgets the loaded project without any check or notification.</summary>
    public void Clear()
    {
        _settingsDynamic?.Flush();
        _dataQuerier?.FlushDatabase();
        // The host's data cache outlives the project: its rows must not answer for the next one.
        _dataQuerier?.InvalidateData();
        _dataQuerier = null;
        _pageManager = null;
        _userManager = null;
        lock (_areaStates) _areaStates.Clear();
        _settingsGeneral = null;
        _settingsOutput = null;
        _settingsDynamic = null;
        DatabaseInformation = null;
        BaseFolderPath = null;
        IsLoaded = false;
        IsQuickLoaded = false;
    }

    /// <summary>Drops what was read from the database, so the next access reads it again.</summary>
    public void ClearInMemoryCache()
    {
        _dataQuerier?.InvalidateData();
        _pageManager?.ClearCache();
        object[] states;
        lock (_areaStates) states = _areaStates.Values.ToArray();
        foreach (var cache in states.OfType<IWebProjectAreaCache>()) cache.ClearCache();
    }

    public void Dispose()
    {
        if (IsLoaded) Clear();
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Another instance on the same project folder, with the same context and mode, opened
    /// through QuickLoad: to work on without touching this one's state.
    /// </summary>
    public WebProject SimpleDuplicate()
    {
        if (!IsLoaded) throw notLoaded();
        var duplicate = new WebProject(Context, ReadOnlyMode);
        duplicate.QuickLoad(new ZspFileOrDirectoryInfo(BaseFolderPath!));
        return duplicate;
    }

    /// <summary>
    /// Throws TbbWantPauseException while the taskbar buddy's work on this project is paused
    /// (the marker file of RuntimeTaskBarBuddy in the project's content folder).
    /// </summary>
    public void CheckThrowTbbProjectMonitoringPaused()
    {
        if (!IsLoaded) throw notLoaded();
        NorvoFen.RuntimeTaskBarBuddy.TbbWebProjectHelper.CheckThrowProjectMonitoringPaused(BaseFolderPath!.FullName);
    }

    /// <summary>Refuses a change of the content (pages, users ...) in the read-only modes.</summary>
    public void CheckThrowCanStoreContent()
    {
        if (!IsLoaded) throw notLoaded();
        if (ReadOnlyMode != ReadOnlyMode.Off)
        {
            throw new InvalidOperationException($"Das Webprojekt „{BaseFolderPath?.FullName}“ ist schreibgeschützt geöffnet ({ReadOnlyMode}).");
        }
    }

    /// <summary>Refuses a change of the settings in the modes that write nothing at all.</summary>
    public void CheckThrowCanStoreSettings()
    {
        if (!IsLoaded) throw notLoaded();
        if (ReadOnlyMode is ReadOnlyMode.ReadOnly or ReadOnlyMode.READ_SINGLE_FILES_FROM_DISK)
        {
            throw new InvalidOperationException($"Das Webprojekt „{BaseFolderPath?.FullName}“ ist schreibgeschützt geöffnet ({ReadOnlyMode}).");
        }
    }

    internal DataCacheInformation CacheInformation(params string[] tableNames) => new(tableNames);

    private static InvalidOperationException notLoaded() => new("Das Webprojekt ist nicht geladen.");
}
