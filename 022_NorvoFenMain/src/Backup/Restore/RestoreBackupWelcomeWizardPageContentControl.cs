using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup.Restore.Content;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using ZetaShortPaths;

namespace NorvoFen.Main.Backup.Restore;

/// <summary>
/// First page of the restore wizard: the backups found in the backup locations, listed by a
/// background worker once the wizard is shown (Start), plus "Anderes Backup" to pick an archive
/// from the file system and "Öffnen" to open the selected one. A failed search is shown on the page
/// and sets IsListFillError, so Previous on the error page comes back here.
/// </summary>
public class RestoreBackupWelcomeWizardPageContentControl : DevExpressXtraUserControlBase
{
    private RestoreBackupSkinnedWizardForm _owner = null!;
    private readonly List<BackupRestoreBackupViewModel> _backups = new();

    private readonly BackgroundWorker fillBackgroundWorker = new() { WorkerSupportsCancellation = true };
    private MyGridControl backupsGridControl = null!;
    private MyGridView backupsGridView = null!;
    private MySimpleButton buttonOtherBackup = null!;
    private MySimpleButton buttonOpen = null!;
    private MyLabelControl statusLabel = null!;

    public RestoreBackupWelcomeWizardPageContentControl()
    {
        InitializeComponent();
    }

    /// <summary>Set when listing the backups failed.</summary>
    [DefaultValue(false)]
    public bool IsListFillError { get; set; }

    /// <summary>The backup chosen in the list; null while none is.</summary>
    public BackupArchiveFileInfo? SelectedItem => (backupsGridView.GetFocusedRow() as BackupRestoreBackupViewModel)?.UnderlyingInfo;

    public void Initialize(RestoreBackupSkinnedWizardForm owner)
    {
        _owner = owner;
    }

    public bool IsBusy() => fillBackgroundWorker.IsBusy;

    /// <summary>A backup must be chosen whose file still exists, and the search must be done.</summary>
    public bool CanNext()
    {
        return !IsBusy() && SelectedItem is { } item && File.Exists(item.FilePath);
    }

    /// <summary>Starts listing the backups in the background.</summary>
    public void Start()
    {
        if (fillBackgroundWorker.IsBusy)
        {
            return;
        }

        IsListFillError = false;
        statusLabel.Text = "Backups werden gesucht …";
        statusLabel.Visible = true;
        fillBackgroundWorker.RunWorkerAsync();
        PerformUpdateUI(null);
    }

    /// <summary>Cancels the search and waits for the worker to end (pumping messages meanwhile).</summary>
    public void CheckStopFillBackgroundWorker()
    {
        if (fillBackgroundWorker.IsBusy)
        {
            fillBackgroundWorker.CancelAsync();
            while (fillBackgroundWorker.IsBusy)
            {
                System.Threading.Thread.Sleep(200);
                Application.DoEvents();
            }
        }
    }

    internal void FillInfos(RestoreBackupSkinnedWizardForm.RestoreWorkerInformation information)
    {
        var item = SelectedItem;
        information.ArchiveToRestore = item == null ? null! : new FileInfo(item.FilePath);
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            buttonOtherBackup.Enabled = !IsBusy();
            buttonOpen.Enabled = SelectedItem is { } item && File.Exists(item.FilePath);
        }
    }

    private void fillBackgroundWorker_DoWork(object? sender, DoWorkEventArgs e)
    {
        MainHost.Instance.ApplyCulture();

        var infos = new ProjectRestoreLocationsController(MainHost.Instance, null).GetAllFileInfos();
        e.Result = fillBackgroundWorker.CancellationPending ? null : infos;
        e.Cancel = fillBackgroundWorker.CancellationPending;
    }

    private void fillBackgroundWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
    {
        if (IsDisposed || e.Cancelled)
        {
            return;
        }

        if (e.Error != null)
        {
            IsListFillError = true;
            statusLabel.Text = e.Error.Message;
            statusLabel.Visible = true;
        }
        else
        {
            statusLabel.Visible = false;
            _backups.Clear();
            _backups.AddRange(((BackupArchiveFileInfo[])e.Result!).Select(i => i.ToViewModel()).OrderByDescending(b => b.ModifiedAt));
            refreshGrid(null);
        }

        NotifyNeedUpdateUI();
        PerformUpdateUI(null);
    }

    private void refreshGrid(string? filePathToSelect)
    {
        backupsGridControl.DataSource = null;
        backupsGridControl.DataSource = _backups.ToList();

        if (filePathToSelect != null)
        {
            var index = _backups.FindIndex(b => string.Equals(b.UnderlyingInfo.FilePath, filePathToSelect, StringComparison.OrdinalIgnoreCase));
            if (index >= 0)
            {
                backupsGridView.FocusedRowHandle = backupsGridView.GetRowHandle(index);
            }
        }
    }

    private void buttonOtherBackup_Click(object? sender, EventArgs e)
    {
        using var openDialog = new OpenFileDialog();
        openDialog.CheckFileExists = true;
        openDialog.CheckPathExists = true;
        openDialog.Filter = Properties.Resources.RestoreBackupWizardForm_CmdOpen_Click_Backup_archives + "|*.zip";
        openDialog.FilterIndex = 1;
        openDialog.RestoreDirectory = true;
        openDialog.InitialDirectory = MainHost.Instance.FolderStorageManager.BackupFolder?.FullName;

        if (openDialog.ShowDialog(this) != DialogResult.OK)
        {
            return;
        }

        var filePath = openDialog.FileName;
        if (!Path.IsPathRooted(filePath))
        {
            filePath = ZspPathHelper.Combine(openDialog.InitialDirectory, openDialog.SafeFileName);
        }

        // The chosen archive replaces an entry for the same file and goes to the top of the list.
        _backups.RemoveAll(b => string.Equals(b.UnderlyingInfo.FilePath, filePath, StringComparison.OrdinalIgnoreCase));
        _backups.Insert(0, new BackupArchiveFileInfo(filePath).ToViewModel());
        refreshGrid(filePath);

        NotifyNeedUpdateUI();
        PerformUpdateUI(null);
    }

    private void buttonOpen_Click(object? sender, EventArgs e)
    {
        if (SelectedItem is { } item && File.Exists(item.FilePath))
        {
            MainHost.Instance.ShellExecute(item.FilePath);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            fillBackgroundWorker.Dispose();
        }

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        backupsGridControl = new MyGridControl();
        backupsGridView = new MyGridView();
        buttonOtherBackup = new MySimpleButton();
        buttonOpen = new MySimpleButton();
        statusLabel = new MyLabelControl();
        ((ISupportInitialize)backupsGridControl).BeginInit();
        ((ISupportInitialize)backupsGridView).BeginInit();
        SuspendLayout();
        // 
        // backupsGridView
        // 
        backupsGridView.Columns.AddRange(new[]
        {
            new GridColumn { FieldName = nameof(BackupRestoreBackupViewModel.Name), Caption = "Name", Visible = true, VisibleIndex = 0, Width = 300 },
            new GridColumn { FieldName = nameof(BackupRestoreBackupViewModel.SizeFormatted), Caption = "Größe", Visible = true, VisibleIndex = 1, Width = 100 },
            new GridColumn { FieldName = nameof(BackupRestoreBackupViewModel.ModifiedFormatted), Caption = "Geändert", Visible = true, VisibleIndex = 2, Width = 120 }
        });
        backupsGridView.GridControl = backupsGridControl;
        backupsGridView.OptionsBehavior.Editable = false;
        backupsGridView.FocusedRowChanged += (_, _) =>
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI(null);
        };
        // 
        // backupsGridControl
        // 
        backupsGridControl.MainView = backupsGridView;
        backupsGridControl.Location = new Point(0, 0);
        backupsGridControl.Size = new Size(554, 300);
        backupsGridControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        backupsGridControl.Name = "backupsGridControl";
        backupsGridControl.TabIndex = 0;
        // 
        // buttons and status
        // 
        buttonOtherBackup.Text = "ANDERES BACKUP";
        buttonOtherBackup.Location = new Point(0, 312);
        buttonOtherBackup.Size = new Size(150, 28);
        buttonOtherBackup.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        buttonOtherBackup.TabIndex = 1;
        buttonOtherBackup.Click += buttonOtherBackup_Click;
        buttonOpen.Text = "ÖFFNEN";
        buttonOpen.Location = new Point(160, 312);
        buttonOpen.Size = new Size(100, 28);
        buttonOpen.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        buttonOpen.TabIndex = 2;
        buttonOpen.Click += buttonOpen_Click;
        statusLabel.Location = new Point(270, 318);
        statusLabel.Size = new Size(284, 20);
        statusLabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        statusLabel.Visible = false;
        // 
        // fillBackgroundWorker
        // 
        fillBackgroundWorker.DoWork += fillBackgroundWorker_DoWork;
        fillBackgroundWorker.RunWorkerCompleted += fillBackgroundWorker_RunWorkerCompleted;
        // 
        // RestoreBackupWelcomeWizardPageContentControl
        // 
        Controls.Add(backupsGridControl);
        Controls.Add(buttonOtherBackup);
        Controls.Add(buttonOpen);
        Controls.Add(statusLabel);
        Name = "RestoreBackupWelcomeWizardPageContentControl";
        Size = new Size(554, 346);
        ((ISupportInitialize)backupsGridControl).EndInit();
        ((ISupportInitialize)backupsGridView).EndInit();
        ResumeLayout(false);
    }
}
