/*
 * Shows the create-backup wizard page, where the user picks what the backup includes.
 * FillItemToControls loads each checkbox from a per-user stored value, falling back to
 * ProjectBackupSettings. FillControlsToItem saves the values back under the same keys, and
 * FillInfos copies them into the worker information. Start runs a background worker that measures
 * the media folder, and its completion handler adds the size in MB to the media checkbox caption.
 * CheckShowHideDefaultsButton shows the defaults button when the checkboxes differ from what
 * cmdDefaults_Click sets, and lets subscribers decide otherwise.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Snapshots.Manage;
using NorvoFen.RuntimeGui.ExtendedControls;

#endregion
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.Backup.Create;

public class CreateBackupWelcomeWizardPageContentControl : DevExpressXtraUserControlBase
{
    #region Fields (4)

    /// <summary>
    /// Set by the worker once the media folder size has been computed; DisposeWaitHandle disposes
    /// it.
    /// </summary>
    private readonly ManualResetEventSlim _waitHandle = new ManualResetEventSlim(false);

    /// <summary>
    /// Written on the worker thread in DoWork and read in RunWorkerCompleted; a value of zero
    /// leaves the media caption unchanged.
    /// </summary>
    private long _assetsSizeBytes;

    private IContainer components;

    private MyCheckEdit backupCurrentLayoutCheckBox;
    private MyCheckEdit BackupIncludeOutputFolderControl;
    private MyCheckEdit BackupIncludeTemplatesControl;
    /// <summary>
    /// Checked and disabled by the designer; it is neither persisted nor copied by FillInfos, and
    /// only its change handler refers to it.
    /// </summary>
    private MyCheckEdit checkEdit1;
    private MyCheckEdit BackupDownloadOnlineDataControl;
    private MyCheckEdit BackupIncludeMediaControl;
    private MySimpleButton CmdDefaults;
    /// <summary>
    /// Created with WorkerSupportsCancellation, so DisposeWaitHandle can request a stop.
    /// </summary>
    private BackgroundWorker calculateSizesBackgroundWorker;
    private ExtendedHtmlLabelAlternative snapshotsInfoLabel;
    private MyNormalTablePanel myNormalTablePanel1;

    #endregion Fields

    #region Constructors (1)

    public CreateBackupWelcomeWizardPageContentControl()
    {
        InitializeComponent();

        // The table grid setting is read only at run time, not in the designer.
        if (!DesignModeHelper.IsDesignMode)
        {
            myNormalTablePanel1.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
        }
    }

    #endregion Constructors

    #region Events (2)

    /// <summary>
    /// Raised by cmdDefaults_Click after the checkboxes are reset and before PerformUpdateUI.
    /// </summary>
    public event EventHandler NeedDefaults;

    /// <summary>
    /// want to know, if the defaults should be shown
    /// </summary>
    public event EventHandler<WantDefaultsButtonVisibleEventArgs> NeedWantDefaultsButtonVisible;

    public sealed class WantDefaultsButtonVisibleEventArgs : EventArgs
    {
        /// <summary>
        /// Left null, the visibility computed from the checkboxes stands; true or false overrides
        /// it.
        /// </summary>
        public bool? ButtonVisible { get; set; }
    }

    #endregion Events

    #region Methods (12)

    // Public Methods (7) 

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        var webProject = MainHost.Instance.Project;

        var user = webProject.SettingsGeneral.CurrentUser;

        // Each stored value is looked up under the control name plus ".Checked", and the settings
        // value is the fallback when nothing is stored yet. These keys must match
        // FillControlsToItem exactly, or saved choices will not be restored.
        ProjectBackupSettings settings = new ProjectBackupSettings(webProject, MainHost.Instance);
        BackupIncludeMediaControl.Checked = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(user, "BackupIncludeMediaControl.Checked", settings.ScheduledBackupIncludeMedia));
        BackupDownloadOnlineDataControl.Checked = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(user, "BackupDownloadOnlineDataControl.Checked", settings.ScheduledBackupDownloadOnlineData));
        BackupIncludeTemplatesControl.Checked = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(user, "BackupIncludeTemplatesControl.Checked", settings.ScheduledBackupIncludeTemplates));
        BackupIncludeOutputFolderControl.Checked = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(user, "BackupIncludeOutputFolderControl.Checked", settings.ScheduledBackupIncludeOutputFolder));
        backupCurrentLayoutCheckBox.Checked = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(user, "backupCurrentLayoutCheckBox.Checked", settings.BackupCurrentLayoutFolder));

        // The snapshot note appears only when the project has snapshots.
        snapshotsInfoLabel.Visible = new SnapshotManagementController(webProject).HasSnapshots();
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();

        var user = MainHost.Instance.Project.SettingsGeneral.CurrentUser;

        // Uses the same keys that FillItemToControls reads.
        PersistanceHelper.SaveValue(user, "BackupIncludeMediaControl.Checked", BackupIncludeMediaControl.Checked);
        PersistanceHelper.SaveValue(user, "BackupDownloadOnlineDataControl.Checked", BackupDownloadOnlineDataControl.Checked);
        PersistanceHelper.SaveValue(user, "BackupIncludeTemplatesControl.Checked", BackupIncludeTemplatesControl.Checked);
        PersistanceHelper.SaveValue(user, "BackupIncludeOutputFolderControl.Checked", BackupIncludeOutputFolderControl.Checked);
        PersistanceHelper.SaveValue(user, "backupCurrentLayoutCheckBox.Checked", backupCurrentLayoutCheckBox.Checked);

        // Flush follows all five writes, so they are stored together.
        user.Flush();
    }

    public void CheckShowHideDefaultsButton()
    {
        // Mirrors cmdDefaults_Click: four boxes default to checked and the output folder to
        // unchecked. For example, checking only the output folder box makes the button visible.
        CmdDefaults.Visible = !BackupDownloadOnlineDataControl.Checked ||
                              !BackupIncludeMediaControl.Checked ||
                              !BackupIncludeTemplatesControl.Checked ||
                              BackupIncludeOutputFolderControl.Checked ||
                              !backupCurrentLayoutCheckBox.Checked;

        // Subscribers are asked only when every checkbox already matches the defaults; otherwise
        // the button stays visible.
        if (!CmdDefaults.Visible)
        {
            WantDefaultsButtonVisibleEventArgs args = new();
            NeedWantDefaultsButtonVisible?.Invoke(this, args);
            if (args.ButtonVisible.HasValue)
            {
                CmdDefaults.Visible = args.ButtonVisible.Value;
            }
        }
    }

    public void DisposeWaitHandle()
    {
        // CancelAsync only requests a stop; the handle is disposed without waiting for the worker
        // to finish.
        if (calculateSizesBackgroundWorker.IsBusy)
        {
            calculateSizesBackgroundWorker.CancelAsync();
        }
        _waitHandle?.Dispose();
    }

    internal void FillInfos(CreateBackupSkinnedWizardForm.BackupWorkerInformation ei)
    {
        // Copies the live checkbox states, whether or not FillControlsToItem has saved them.
        ei.DownloadOnlineData = BackupDownloadOnlineDataControl.Checked;
        ei.IncludeMedia = BackupIncludeMediaControl.Checked;
        ei.IncludeTemplates = BackupIncludeTemplatesControl.Checked;
        ei.IncludeOutputFolder = BackupIncludeOutputFolderControl.Checked;
        ei.IncludeCurrentLayout = backupCurrentLayoutCheckBox.Checked;
    }

    public void Start()
    {
        // BackgroundWorker throws InvalidOperationException if it is started while still busy, so
        // Start should be called once per run.
        calculateSizesBackgroundWorker.RunWorkerAsync();
    }

    // Private Methods (5) 

    private void backupCurrentLayoutCheckBox_CheckedChanged(object sender, EventArgs e)
    {
        // Every checkbox handler funnels into PerformUpdateUI(null).
        PerformUpdateUI(null);
    }

    private void BackupDownloadOnlineDataControl_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void BackupIncludeMediaControl_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void BackupIncludeOutputFolderControl_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void BackupIncludeTemplatesControl_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void calculateSizesBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
        // Runs on the worker thread, so the culture is applied there before any work.
        MainHost.Instance?.ApplyCulture();

        // The cancelable from the worker lets CancelAsync cut the folder walk short.
        _assetsSizeBytes = FolderSizeCalculator.CalculateSizeOfFolder(MainHost.Instance.Project.SettingsGeneral.MediaFolder.FullName, calculateSizesBackgroundWorker.GetCancelable());

        _waitHandle?.Set();
    }

    private void calculateSizesBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
    {
        // The caption is updated only when the worker ran to completion without error or
        // cancellation.
        if (e is { Cancelled: false, Error: null })
        {
            if (_assetsSizeBytes > 0)
            {
                // The integer cast truncates: 3,500,000 bytes gives 3.34, shown as 3 MB. 524,288
                // bytes gives 0.5, which becomes 0 and is then raised to 1.
                var megaByte = (int)(_assetsSizeBytes / 1024.0 / 1024.0);

                if (megaByte <= 0)
                {
                    megaByte = 1;
                }

                // The size is appended to the current caption, so a second completed run would
                // append a second size.
                BackupIncludeMediaControl.Text = $"{BackupIncludeMediaControl.Text} ({megaByte} MB)";
            }
        }
    }

    private void checkEdit1_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void cmdDefaults_Click(object sender, EventArgs e)
    {
        // Sets the same values that CheckShowHideDefaultsButton treats as defaults; the two must
        // be changed together.
        BackupIncludeMediaControl.Checked = true;
        BackupIncludeTemplatesControl.Checked = true;
        BackupIncludeOutputFolderControl.Checked = false;
        backupCurrentLayoutCheckBox.Checked = true;
        BackupDownloadOnlineDataControl.Checked = true;


        NeedDefaults?.Invoke(this, EventArgs.Empty);

        PerformUpdateUI(null);
    }

    #endregion Methods

    #region Disposal (2)

    /// <summary> 
    /// Die verwendeten Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
        // Contained components are released only on an explicit dispose, not from a finalizer.
        if (disposing)
        {
            components?.Dispose();
        }
        base.Dispose(disposing);
    }

    #endregion Disposal

    #region Component Designer generated code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        backupCurrentLayoutCheckBox = new MyCheckEdit();
        BackupIncludeOutputFolderControl = new MyCheckEdit();
        BackupIncludeTemplatesControl = new MyCheckEdit();
        checkEdit1 = new MyCheckEdit();
        BackupDownloadOnlineDataControl = new MyCheckEdit();
        BackupIncludeMediaControl = new MyCheckEdit();
        CmdDefaults = new MySimpleButton();
        calculateSizesBackgroundWorker = new BackgroundWorker();
        snapshotsInfoLabel = new ExtendedHtmlLabelAlternative();
        myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)backupCurrentLayoutCheckBox.Properties).BeginInit();
        ((ISupportInitialize)BackupIncludeOutputFolderControl.Properties).BeginInit();
        ((ISupportInitialize)BackupIncludeTemplatesControl.Properties).BeginInit();
        ((ISupportInitialize)checkEdit1.Properties).BeginInit();
        ((ISupportInitialize)BackupDownloadOnlineDataControl.Properties).BeginInit();
        ((ISupportInitialize)BackupIncludeMediaControl.Properties).BeginInit();
        ((ISupportInitialize)myNormalTablePanel1).BeginInit();
        myNormalTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // backupCurrentLayoutCheckBox
        // 
        myNormalTablePanel1.SetColumn(backupCurrentLayoutCheckBox, 0);
        myNormalTablePanel1.SetColumnSpan(backupCurrentLayoutCheckBox, 2);
        backupCurrentLayoutCheckBox.Dock = DockStyle.Left;
        backupCurrentLayoutCheckBox.EditValue = true;
        backupCurrentLayoutCheckBox.Location = new Point(0, 92);
        backupCurrentLayoutCheckBox.Margin = new Padding(0, 0, 0, 6);
        backupCurrentLayoutCheckBox.Name = "backupCurrentLayoutCheckBox";
        backupCurrentLayoutCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        backupCurrentLayoutCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        backupCurrentLayoutCheckBox.Properties.Appearance.Options.UseFont = true;
        backupCurrentLayoutCheckBox.Properties.Appearance.Options.UseForeColor = true;
        backupCurrentLayoutCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        backupCurrentLayoutCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        backupCurrentLayoutCheckBox.Properties.AutoWidth = true;
        backupCurrentLayoutCheckBox.Properties.Caption = "Aktuelles Layout sichern";
        myNormalTablePanel1.SetRow(backupCurrentLayoutCheckBox, 4);
        backupCurrentLayoutCheckBox.Size = new Size(162, 17);
        backupCurrentLayoutCheckBox.TabIndex = 12;
        backupCurrentLayoutCheckBox.Visible = false;
        backupCurrentLayoutCheckBox.CheckedChanged += backupCurrentLayoutCheckBox_CheckedChanged;
        // 
        // BackupIncludeOutputFolderControl
        // 
        myNormalTablePanel1.SetColumn(BackupIncludeOutputFolderControl, 0);
        myNormalTablePanel1.SetColumnSpan(BackupIncludeOutputFolderControl, 2);
        BackupIncludeOutputFolderControl.Dock = DockStyle.Left;
        BackupIncludeOutputFolderControl.Location = new Point(0, 69);
        BackupIncludeOutputFolderControl.Margin = new Padding(0, 0, 0, 6);
        BackupIncludeOutputFolderControl.Name = "BackupIncludeOutputFolderControl";
        BackupIncludeOutputFolderControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        BackupIncludeOutputFolderControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        BackupIncludeOutputFolderControl.Properties.Appearance.Options.UseFont = true;
        BackupIncludeOutputFolderControl.Properties.Appearance.Options.UseForeColor = true;
        BackupIncludeOutputFolderControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        BackupIncludeOutputFolderControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        BackupIncludeOutputFolderControl.Properties.AutoWidth = true;
        BackupIncludeOutputFolderControl.Properties.Caption = "Den Ausgabeordner sichern";
        myNormalTablePanel1.SetRow(BackupIncludeOutputFolderControl, 3);
        BackupIncludeOutputFolderControl.Size = new Size(187, 17);
        BackupIncludeOutputFolderControl.TabIndex = 11;
        BackupIncludeOutputFolderControl.Visible = false;
        BackupIncludeOutputFolderControl.CheckedChanged += BackupIncludeOutputFolderControl_CheckedChanged;
        // 
        // BackupIncludeTemplatesControl
        // 
        myNormalTablePanel1.SetColumn(BackupIncludeTemplatesControl, 0);
        myNormalTablePanel1.SetColumnSpan(BackupIncludeTemplatesControl, 2);
        BackupIncludeTemplatesControl.Dock = DockStyle.Left;
        BackupIncludeTemplatesControl.EditValue = true;
        BackupIncludeTemplatesControl.Location = new Point(0, 115);
        BackupIncludeTemplatesControl.Margin = new Padding(0, 0, 0, 6);
        BackupIncludeTemplatesControl.Name = "BackupIncludeTemplatesControl";
        BackupIncludeTemplatesControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        BackupIncludeTemplatesControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        BackupIncludeTemplatesControl.Properties.Appearance.Options.UseFont = true;
        BackupIncludeTemplatesControl.Properties.Appearance.Options.UseForeColor = true;
        BackupIncludeTemplatesControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        BackupIncludeTemplatesControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        BackupIncludeTemplatesControl.Properties.AutoWidth = true;
        BackupIncludeTemplatesControl.Properties.Caption = "Vorlagen sichern";
        myNormalTablePanel1.SetRow(BackupIncludeTemplatesControl, 5);
        BackupIncludeTemplatesControl.Size = new Size(122, 17);
        BackupIncludeTemplatesControl.TabIndex = 13;
        BackupIncludeTemplatesControl.Visible = false;
        BackupIncludeTemplatesControl.CheckedChanged += BackupIncludeTemplatesControl_CheckedChanged;
        // 
        // checkEdit1
        // 
        myNormalTablePanel1.SetColumn(checkEdit1, 0);
        myNormalTablePanel1.SetColumnSpan(checkEdit1, 2);
        checkEdit1.Dock = DockStyle.Left;
        checkEdit1.EditValue = true;
        checkEdit1.Enabled = false;
        checkEdit1.Location = new Point(0, 0);
        checkEdit1.Margin = new Padding(0, 0, 0, 6);
        checkEdit1.Name = "checkEdit1";
        checkEdit1.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        checkEdit1.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        checkEdit1.Properties.Appearance.Options.UseFont = true;
        checkEdit1.Properties.Appearance.Options.UseForeColor = true;
        checkEdit1.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        checkEdit1.Properties.AppearanceDisabled.Options.UseForeColor = true;
        checkEdit1.Properties.AutoWidth = true;
        checkEdit1.Properties.Caption = "Website-Daten sichern";
        myNormalTablePanel1.SetRow(checkEdit1, 0);
        checkEdit1.Size = new Size(155, 17);
        checkEdit1.TabIndex = 8;
        checkEdit1.CheckedChanged += checkEdit1_CheckedChanged;
        // 
        // BackupDownloadOnlineDataControl
        // 
        myNormalTablePanel1.SetColumn(BackupDownloadOnlineDataControl, 0);
        myNormalTablePanel1.SetColumnSpan(BackupDownloadOnlineDataControl, 2);
        BackupDownloadOnlineDataControl.Dock = DockStyle.Left;
        BackupDownloadOnlineDataControl.EditValue = true;
        BackupDownloadOnlineDataControl.Location = new Point(0, 46);
        BackupDownloadOnlineDataControl.Margin = new Padding(0, 0, 0, 6);
        BackupDownloadOnlineDataControl.Name = "BackupDownloadOnlineDataControl";
        BackupDownloadOnlineDataControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        BackupDownloadOnlineDataControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        BackupDownloadOnlineDataControl.Properties.Appearance.Options.UseFont = true;
        BackupDownloadOnlineDataControl.Properties.Appearance.Options.UseForeColor = true;
        BackupDownloadOnlineDataControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        BackupDownloadOnlineDataControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        BackupDownloadOnlineDataControl.Properties.AutoWidth = true;
        BackupDownloadOnlineDataControl.Properties.Caption = "Online-Daten sichern";
        myNormalTablePanel1.SetRow(BackupDownloadOnlineDataControl, 2);
        BackupDownloadOnlineDataControl.Size = new Size(145, 17);
        BackupDownloadOnlineDataControl.TabIndex = 10;
        BackupDownloadOnlineDataControl.CheckedChanged += BackupDownloadOnlineDataControl_CheckedChanged;
        // 
        // BackupIncludeMediaControl
        // 
        myNormalTablePanel1.SetColumn(BackupIncludeMediaControl, 0);
        myNormalTablePanel1.SetColumnSpan(BackupIncludeMediaControl, 2);
        BackupIncludeMediaControl.Dock = DockStyle.Left;
        BackupIncludeMediaControl.EditValue = true;
        BackupIncludeMediaControl.Location = new Point(0, 23);
        BackupIncludeMediaControl.Margin = new Padding(0, 0, 0, 6);
        BackupIncludeMediaControl.Name = "BackupIncludeMediaControl";
        BackupIncludeMediaControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        BackupIncludeMediaControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        BackupIncludeMediaControl.Properties.Appearance.Options.UseFont = true;
        BackupIncludeMediaControl.Properties.Appearance.Options.UseForeColor = true;
        BackupIncludeMediaControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        BackupIncludeMediaControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        BackupIncludeMediaControl.Properties.AutoWidth = true;
        BackupIncludeMediaControl.Properties.Caption = "Bilder und Dateien sichern";
        myNormalTablePanel1.SetRow(BackupIncludeMediaControl, 1);
        BackupIncludeMediaControl.Size = new Size(176, 17);
        BackupIncludeMediaControl.TabIndex = 9;
        BackupIncludeMediaControl.CheckedChanged += BackupIncludeMediaControl_CheckedChanged;
        // 
        // CmdDefaults
        // 
        CmdDefaults.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        CmdDefaults.Appearance.Options.UseFont = true;
        CmdDefaults.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        CmdDefaults.AppearanceDisabled.Options.UseForeColor = true;
        myNormalTablePanel1.SetColumn(CmdDefaults, 0);
        CmdDefaults.Dock = DockStyle.Fill;
        CmdDefaults.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        CmdDefaults.InternalCaptionOffset = new Point(0, 0);
        CmdDefaults.InternalImageOffset = new Point(0, 0);
        CmdDefaults.Location = new Point(0, 247);
        CmdDefaults.Margin = new Padding(0);
        CmdDefaults.Name = "CmdDefaults";
        myNormalTablePanel1.SetRow(CmdDefaults, 8);
        CmdDefaults.Size = new Size(81, 22);
        CmdDefaults.TabIndex = 14;
        CmdDefaults.Text = "STANDARD";
        CmdDefaults.WantDrawFocusRectangle = true;
        CmdDefaults.Click += cmdDefaults_Click;
        // 
        // calculateSizesBackgroundWorker
        // 
        calculateSizesBackgroundWorker.WorkerSupportsCancellation = true;
        calculateSizesBackgroundWorker.DoWork += calculateSizesBackgroundWorker_DoWork;
        calculateSizesBackgroundWorker.RunWorkerCompleted += calculateSizesBackgroundWorker_RunWorkerCompleted;
        // 
        // snapshotsInfoLabel
        // 
        snapshotsInfoLabel.AllowHtmlString = true;
        snapshotsInfoLabel.Appearance.BackColor = Color.Transparent;
        snapshotsInfoLabel.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        snapshotsInfoLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        snapshotsInfoLabel.Appearance.Options.UseBackColor = true;
        snapshotsInfoLabel.Appearance.Options.UseFont = true;
        snapshotsInfoLabel.Appearance.Options.UseForeColor = true;
        snapshotsInfoLabel.Appearance.Options.UseTextOptions = true;
        snapshotsInfoLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
        snapshotsInfoLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        snapshotsInfoLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        snapshotsInfoLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
        myNormalTablePanel1.SetColumn(snapshotsInfoLabel, 0);
        myNormalTablePanel1.SetColumnSpan(snapshotsInfoLabel, 2);
        snapshotsInfoLabel.ControlValue = "<size=-1><b>Hinweis:</b> Snapshots werden <i>nicht</i> im Backup gespeichert, um die Dateigröße der Backups so gering wie möglich zu halten.</size>";
        snapshotsInfoLabel.Dock = DockStyle.Fill;
        snapshotsInfoLabel.IsGrayed = false;
        snapshotsInfoLabel.Location = new Point(0, 190);
        snapshotsInfoLabel.Margin = new Padding(0, 0, 0, 12);
        snapshotsInfoLabel.Name = "snapshotsInfoLabel";
        myNormalTablePanel1.SetRow(snapshotsInfoLabel, 7);
        snapshotsInfoLabel.Size = new Size(306, 45);
        snapshotsInfoLabel.TabIndex = 97;
        snapshotsInfoLabel.Text = "<size=-1><b>Hinweis:</b> Snapshots werden <i>nicht</i> im Backup gespeichert, um die Dateigröße der Backups so gering wie möglich zu halten.</size>";
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSize = false;
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 93F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 55F) });
        myNormalTablePanel1.Controls.Add(CmdDefaults);
        myNormalTablePanel1.Controls.Add(BackupIncludeTemplatesControl);
        myNormalTablePanel1.Controls.Add(backupCurrentLayoutCheckBox);
        myNormalTablePanel1.Controls.Add(snapshotsInfoLabel);
        myNormalTablePanel1.Controls.Add(BackupIncludeOutputFolderControl);
        myNormalTablePanel1.Controls.Add(checkEdit1);
        myNormalTablePanel1.Controls.Add(BackupIncludeMediaControl);
        myNormalTablePanel1.Controls.Add(BackupDownloadOnlineDataControl);
        myNormalTablePanel1.Dock = DockStyle.Fill;
        myNormalTablePanel1.Location = new Point(0, 0);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F) });
        myNormalTablePanel1.Size = new Size(306, 269);
        myNormalTablePanel1.TabIndex = 98;
        // 
        // CreateBackupWelcomeWizardPageContentControl
        // 
        Appearance.BackColor = Color.Transparent;
        Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new SizeF(7F, 17F);
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(myNormalTablePanel1);
        Name = "CreateBackupWelcomeWizardPageContentControl";
        Size = new Size(306, 269);
        ((ISupportInitialize)backupCurrentLayoutCheckBox.Properties).EndInit();
        ((ISupportInitialize)BackupIncludeOutputFolderControl.Properties).EndInit();
        ((ISupportInitialize)BackupIncludeTemplatesControl.Properties).EndInit();
        ((ISupportInitialize)checkEdit1.Properties).EndInit();
        ((ISupportInitialize)BackupDownloadOnlineDataControl.Properties).EndInit();
        ((ISupportInitialize)BackupIncludeMediaControl.Properties).EndInit();
        ((ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    #endregion
}
