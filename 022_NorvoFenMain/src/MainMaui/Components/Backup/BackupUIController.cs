/*
 * Opens the backup configuration, creation and restore wizards as modal dialogs and turns their
 * results into what callers need. Configuration reports whether the dialog was confirmed, and
 * creation reports nothing. Restore hands a chosen project folder to the caller's load delegate.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.MainMaui.Components.Backup.Configure;
using NorvoFen.Main.MainMaui.Components.Backup.Create;
using NorvoFen.Main.MainMaui.Components.Backup.Restore;
using NorvoFen.Main.MainMaui.Components.Helper;

namespace NorvoFen.Main.MainMaui.Components.Backup;

public static class BackupUIController
{
    public static async Task<bool> ConfigureBackups(IModalService modal)
    {
        var modalResult = await BackupConfigurationComponentHelper.ShowWBackupConfigurationComponent(modal);
        return modalResult.Confirmed;
    }

    public static async Task CreateBackup(IModalService modal)
    {
        await BackupCreateWizardComponentHelper.ShowBackupCreateWizardComponent(modal);
    }

    public static async Task RestoreBackup(IModalService modal, NeedLoadProjectDelegate needLoadProject)
    {
        var modalResult = await BackupRestoreWizardComponentHelper.ShowBackupRestoreWizardComponent(modal);
        var result = modalResult.GetData<BackupRestoreWizardComponentResult>();
        // A project is loaded only when the restore was confirmed and the result names a non-empty
        // folder. A missing result counts as empty, and the wizard's rebuild flag is passed on
        // unchanged.
        if (modalResult.Confirmed)
        {
            if (!string.IsNullOrEmpty(result?.ProjectFolderPathToLoad))
            {
                needLoadProject(new ZetaShortPaths.ZspFileOrDirectoryInfo(result.ProjectFolderPathToLoad), result.WantRebuild);
            }
        }
    }
}
