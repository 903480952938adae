/*
 * Static entry points that open the backup configuration, creation and restore wizards as modal
 * dialogs and turn their results into a boolean or a request to load a project.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal.Services;
using NorvoFen.Main.Backup.Configure;
using NorvoFen.Main.Backup.Create;
using NorvoFen.Main.Backup.Restore;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Backup;

public static class BackupUIController
{
    /// <summary>
    /// Returns true only when the user confirmed the configuration dialog; closing or cancelling it
    /// gives false.
    /// </summary>
    public static async Task<bool> ConfigureBackups(IModalService modal)
    {
        ModalResult mr = await BackupConfigurationComponentHelper.ShowBackupConfigurationComponent(modal);

        return mr.Confirmed;
    }

    public static async Task CreateBackup(IModalService modal)
    {
        await BackupCreateWizardComponentHelper.ShowBackupCreateWizardComponent(modal);
    }

    public static async Task RestoreBackup(IModalService modal, NeedLoadProjectDelegate needLoadProject)
    {
        ModalResult mr = await BackupRestoreWizardComponentHelper.ShowBackupRestoreWizardComponent(modal);
        var structObj = mr.GetData<BackupRestoreWizardComponentResult>();

        // A load is requested only when the wizard was confirmed and returned a non-empty folder
        // path; a missing result or an empty path requests nothing.
        if (mr.Confirmed && !String.IsNullOrEmpty(structObj?.ProjectFolderPathToLoad))
        {
            needLoadProject(new ZetaShortPaths.ZspFileOrDirectoryInfo(structObj!.ProjectFolderPathToLoad), structObj!.WantRebuild);
        }
    }
}
