using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// What the programs ask of a loaded project beside its managers: the paths of a page in the
/// output (macros in a path or address template), flushing, the build and publish state.
/// </summary>
public partial class WebProject
{
    /// <summary>Macro of <see cref="CompletePaths"/>: the output folder of the store information's flavour.</summary>
    public const string OutputFolderMacro = @"$(OutputFolder)";

    /// <summary>Macro of <see cref="CompletePaths"/>: the page's file relative to the output folder ("/" separated).</summary>
    public const string PageFilePathMacro = @"$(PageFilePath)";

    /// <summary>Macro of <see cref="CompletePaths"/>: the preview server's address of the preview (no closing "/").</summary>
    public const string PreviewBaseUrlMacro = @"$(PreviewBaseUrl)";

    /// <summary>Macro of <see cref="CompletePaths"/>: the preview server's address of the output (no closing "/").</summary>
    public const string OutputBaseUrlMacro = @"$(OutputBaseUrl)";

    /// <summary>Macro of <see cref="CompletePaths"/>: the page's ID.</summary>
    public const string PageIDMacro = @"$(PageID)";

    public const string BuildStateModifiedDateKey = @"BuildStateModifiedDate";

    /// <summary>
    /// Something that the build reads changed without a page being marked (e.g. the output folder):
    /// kept in the dynamic settings with the date of the change until the next build.
    /// </summary>
    public bool BuildStateModified
    {
        get => SettingsDynamic[BuildStateModifiedDateKey] != null;
        set
        {
            SettingsDynamic[BuildStateModifiedDateKey] = value ? DateTime.UtcNow.ToString(@"o", CultureInfo.InvariantCulture) : null;
            SettingsDynamic.Flush(false);
        }
    }

    /// <summary>The project's lock in a shared (cloud) folder.</summary>
    public ProjectLockManager CloudManager => ProjectLockManager;

    /// <summary>What the project keeps besides its database rows (the dynamic settings, the database's pending writes).</summary>
    public WebProjectDataModelProvider DataModelProvider => AreaState(() => new WebProjectDataModelProvider(this));

    public WebProjectInformation ProjectInformation =>
        new(BaseFolderPath ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen."));

    /// <summary>The users of the website, while its user management is switched on; null else.</summary>
    public WebUserManagementRuntime? UserManagementRuntime =>
        SettingsGeneral.UserManagementDisabled ? null : AreaState(() => new WebUserManagementRuntime(this));

    /// <summary>True when the website was ever sent to a server (the publish lists exist).</summary>
    public bool WasEverPublished => new PublishFileOperationManager(this, StoreInformation.All).StateFilePath.Exists;

    /// <summary>Forgets what was sent, so that the next publish sends every file.</summary>
    public void MarkAsNeverPublished()
    {
        CheckThrowCanStoreSettings();
        new PublishFileOperationManager(this, StoreInformation.All).DeleteAll();
    }

    /// <summary>Writes what is pending: the dynamic settings.</summary>
    public void FlushChanges() => SettingsDynamic.Flush();

    /// <summary>
    /// Reads the pages again and puts each page into the project folder above it (after pages were
    /// added or moved outside the page manager).
    /// </summary>
    public void UpdatePageInformations()
    {
        PageManager.ClearCache();
        if (ReadOnlyMode != ReadOnlyMode.Off) return;
        foreach (var folder in PageManager.GetAllProjectFolders())
        {
            folder.RecalculateFolders(storeUnsavedFolders: false, forceFolderRecalculation: false, StoreInformation.All);
        }
    }
}
