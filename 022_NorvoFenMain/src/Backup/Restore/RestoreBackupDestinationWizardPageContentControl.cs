using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using ZetaShortPaths;

namespace NorvoFen.Main.Backup.Restore;

/// <summary>
/// Second page of the restore wizard: the name of the new website (its folder in the projects
/// folder) the backup is restored into. Coming from the first page, a name is proposed from the
/// backup's name, made unique in the projects folder.
/// </summary>
public class RestoreBackupDestinationWizardPageContentControl : DevExpressXtraUserControlBase
{
    private RestoreBackupSkinnedWizardForm _owner = null!;

    private readonly MyLabelControl nameLabel = new();
    private readonly MyTextEdit nameTextBox = new();

    public RestoreBackupDestinationWizardPageContentControl()
    {
        InitializeComponent();
    }

    public void Initialize(RestoreBackupSkinnedWizardForm owner)
    {
        _owner = owner;
    }

    /// <summary>A blank name disables Start.</summary>
    public bool CanNext() => !string.IsNullOrWhiteSpace(nameTextBox.Text);

    public void NotifySelectedPageChanged(BackupArchiveFileInfo? selectedBackup)
    {
        nameTextBox.Text = ProducerFileHelper.GetUniqueFolderNameInFolder(
                               MainHost.Instance.FolderStorageManager.ProjectsFolder.FullName,
                               selectedBackup?.Name ?? string.Empty)
                           .GetFileNameFromFilePath() ?? string.Empty;
        nameTextBox.Focus();
        PerformUpdateUI(null);
    }

    internal void FillInfos(RestoreBackupSkinnedWizardForm.RestoreWorkerInformation information)
    {
        information.NewWebsiteName = nameTextBox.Text.Trim();
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        nameLabel.Text = "Name der wiederhergestellten Website:";
        nameLabel.Location = new Point(0, 0);
        nameLabel.Size = new Size(488, 20);
        nameTextBox.Location = new Point(0, 24);
        nameTextBox.Size = new Size(488, 28);
        nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        nameTextBox.Name = "nameTextBox";
        nameTextBox.TabIndex = 0;
        nameTextBox.TextChanged += (_, _) =>
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI(null);
        };
        Controls.Add(nameLabel);
        Controls.Add(nameTextBox);
        Name = "RestoreBackupDestinationWizardPageContentControl";
        Size = new Size(488, 255);
        ResumeLayout(false);
    }
}
