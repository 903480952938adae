/*
 * Shows a page of checkboxes that choose which extra parts a project backup includes, and keeps
 * them in step with ProjectBackupSettings. FillItemToControls loads the current project's settings
 * into the boxes, and FillInfos writes the boxes back onto a settings object the caller passes in.
 * The first NotifySelectedPageChanging call starts a background worker that measures the project's
 * media folder. When that run succeeds, the size in MB is appended to the media checkbox caption.
 * NotifyClosing asks the worker to cancel if it is still busy.
 */
namespace NorvoFen.Main.Backup.Configure;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using NorvoFen.RuntimeBase.Files;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.Main.AppHost;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.CommonInterfaces;

public class BackupConfigurationElementsContentControl :
    DevExpressXtraUserControlBase
{
    /// <summary>
    /// Byte count written by DoWork and read only in RunWorkerCompleted, after the scan has
    /// finished.
    /// </summary>
    private long _assetsSizeBytes;
    /// <summary>
    /// Makes sure the size scan starts at most once per instance, because RunWorkerAsync throws
    /// while the worker is busy.
    /// </summary>
    private bool _everRunBw;
    private BackupConfigurationForm? _owner;

    private IContainer? components;
    private BackgroundWorker calculateSizesBackgroundWorker = null!;
    private MyCheckEdit backupCurrentLayoutCheckBox = null!;
    private MyCheckEdit BackupIncludeOutputFolderControl = null!;
    private MyCheckEdit BackupIncludeTemplatesControl = null!;
    private MyCheckEdit BackupDownloadOnlineDataControl = null!;
    private MyCheckEdit BackupIncludeMediaControl = null!;
    private MyLabelControl label2 = null!;
    private MyNormalTablePanel myNormalTablePanel1 = null!;

    public BackupConfigurationElementsContentControl()
    {
        InitializeComponent();
        if (! NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
        {
            this.myNormalTablePanel1.ShowGrid = NorvoFen.Main.PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();
        }
    }

    public void Initialize(BackupConfigurationForm owner)
    {
        this._owner = owner;
    }

    /// <summary>
    /// The base update runs only when the controller accepts this update information.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(this.UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();

        // A new settings object is built from the current project on every fill, so the boxes show
        // the values stored at that moment.
        ProjectBackupSettings bs = new(MainHost.Instance.Project,
            MainHost.Instance);

        this.BackupIncludeMediaControl.Checked =
            bs.ScheduledBackupIncludeMedia;
        this.BackupDownloadOnlineDataControl.Checked =
            bs.ScheduledBackupDownloadOnlineData;
        this.BackupIncludeTemplatesControl.Checked =
            bs.ScheduledBackupIncludeTemplates;
        this.BackupIncludeOutputFolderControl.Checked =
            bs.ScheduledBackupIncludeOutputFolder;

        this.backupCurrentLayoutCheckBox.Checked =
            bs.BackupCurrentLayoutFolder;
    }

    public void SetDefaults()
    {
        this.BackupDownloadOnlineDataControl.Checked = true;
        this.BackupIncludeMediaControl.Checked = true;
        this.BackupIncludeTemplatesControl.Checked = true;
        this.BackupIncludeOutputFolderControl.Checked = false;
        this.backupCurrentLayoutCheckBox.Checked = true;
    }

    /// <summary>
    /// True as soon as any box differs from SetDefaults. For example, checking only the output
    /// folder box gives true, because its default is unchecked, which is why it is the one term not
    /// negated.
    /// </summary>
    public bool WantShowDefaultsButton()
    {
        return
            !this.BackupDownloadOnlineDataControl.Checked ||
            !this.BackupIncludeMediaControl.Checked ||
            !this.BackupIncludeTemplatesControl.Checked ||
            this.BackupIncludeOutputFolderControl.Checked ||
            !this.backupCurrentLayoutCheckBox.Checked;
    }

    /// <summary>
    /// This only requests cancellation. The folder scan gets the worker's cancelable, and the
    /// completion handler leaves the caption alone when Cancelled is set.
    /// </summary>
    public void NotifyClosing()
    {
        if (calculateSizesBackgroundWorker.IsBusy)
        {
            calculateSizesBackgroundWorker.CancelAsync();
        }
    }

    public void FillInfos(ProjectBackupSettings bs)
    {
        bs.ScheduledBackupIncludeMedia =
            this.BackupIncludeMediaControl.Checked;
        bs.ScheduledBackupDownloadOnlineData =
            this.BackupDownloadOnlineDataControl.Checked;
        bs.ScheduledBackupIncludeTemplates =
            this.BackupIncludeTemplatesControl.Checked;
        bs.ScheduledBackupIncludeOutputFolder =
            this.BackupIncludeOutputFolderControl.Checked;

        bs.BackupCurrentLayoutFolder =
            this.backupCurrentLayoutCheckBox.Checked;
    }

    private void calculateSizesBackgroundWorker_DoWork(
        object sender, DoWorkEventArgs e)
    {
        AppHost.MainHost.Instance?.ApplyCulture();

        this._assetsSizeBytes =
            FolderSizeCalculator.CalculateSizeOfFolder(
                MainHost.Instance.Project.SettingsGeneral.MediaFolder.FullName,
                ((BackgroundWorker)sender).GetCancelable());
    }

    private void calculateSizesBackgroundWorker_RunWorkerCompleted(
        object sender, RunWorkerCompletedEventArgs? e)
    {
        // The caption changes only after a run that finished without cancel or error and found a
        // size above zero.
        if ((e != null) && (!e.Cancelled) && (e.Error == null) &&
            (this._assetsSizeBytes > 0))
        {
            // The value is truncated. For example, 1,572,864 bytes is 1.5 MB and shows as 1.
            // 300,000 bytes is 0.28 MB, truncates to 0, and is raised to 1 so the caption never
            // reads 0 MB.
            int mbCount = (int)(this._assetsSizeBytes / 1024.0 / 1024.0);
            if (mbCount <= 0)
            {
                mbCount = 1;
            }
            // Appends rather than replaces. This is safe only because _everRunBw limits the scan
            // to a single run.
            this.BackupIncludeMediaControl.Text +=
                $" ({mbCount} MB)";
        }
    }

    public void NotifySelectedPageChanging()
    {
        if (!this._everRunBw)
        {
            this._everRunBw = true;
            calculateSizesBackgroundWorker.RunWorkerAsync();
        }
    }

    private void BackupIncludeMediaControl_CheckedChanged(
        object sender, EventArgs e)
    {
        // All five checkboxes are wired to this handler in InitializeComponent, so any change
        // triggers a UI update.
        PerformUpdateUI(null);
    }

    public bool CanOK()
    {
        return true;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the label in row 0 and the checkboxes in rows 1 to 5 of a one-column table. The
    /// output folder box is hidden, but FillInfos still saves its value. EditValue true pre-checks
    /// the other four boxes.
    /// </summary>
    private void InitializeComponent()
    {
        this.calculateSizesBackgroundWorker = new BackgroundWorker();
        this.backupCurrentLayoutCheckBox = new MyCheckEdit();
        this.BackupIncludeOutputFolderControl = new MyCheckEdit();
        this.BackupIncludeTemplatesControl = new MyCheckEdit();
        this.BackupDownloadOnlineDataControl = new MyCheckEdit();
        this.BackupIncludeMediaControl = new MyCheckEdit();
        this.label2 = new MyLabelControl();
        this.myNormalTablePanel1 = new MyNormalTablePanel();
        ((ISupportInitialize)this.backupCurrentLayoutCheckBox.Properties).BeginInit();
        ((ISupportInitialize)this.BackupIncludeOutputFolderControl.Properties).BeginInit();
        ((ISupportInitialize)this.BackupIncludeTemplatesControl.Properties).BeginInit();
        ((ISupportInitialize)this.BackupDownloadOnlineDataControl.Properties).BeginInit();
        ((ISupportInitialize)this.BackupIncludeMediaControl.Properties).BeginInit();
        ((ISupportInitialize)this.myNormalTablePanel1).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // calculateSizesBackgroundWorker
        // 
        this.calculateSizesBackgroundWorker.WorkerSupportsCancellation = true;
        this.calculateSizesBackgroundWorker.DoWork += new DoWorkEventHandler(this.calculateSizesBackgroundWorker_DoWork);
        this.calculateSizesBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.calculateSizesBackgroundWorker_RunWorkerCompleted);
        // 
        // backupCurrentLayoutCheckBox
        // 
        this.myNormalTablePanel1.SetColumn(this.backupCurrentLayoutCheckBox, 0);
        this.backupCurrentLayoutCheckBox.Dock = DockStyle.Left;
        this.backupCurrentLayoutCheckBox.EditValue = true;
        this.backupCurrentLayoutCheckBox.Location = new Point(0, 103);
        this.backupCurrentLayoutCheckBox.Name = "backupCurrentLayoutCheckBox";
        this.backupCurrentLayoutCheckBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.backupCurrentLayoutCheckBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.backupCurrentLayoutCheckBox.Properties.Appearance.Options.UseFont = true;
        this.backupCurrentLayoutCheckBox.Properties.Appearance.Options.UseForeColor = true;
        this.backupCurrentLayoutCheckBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.backupCurrentLayoutCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.backupCurrentLayoutCheckBox.Properties.AutoWidth = true;
        this.backupCurrentLayoutCheckBox.Properties.Caption = "Das aktuelle Layout sichern";
        this.myNormalTablePanel1.SetRow(this.backupCurrentLayoutCheckBox, 4);
        this.backupCurrentLayoutCheckBox.Size = new Size(181, 17);
        this.backupCurrentLayoutCheckBox.TabIndex = 10;
        this.backupCurrentLayoutCheckBox.CheckedChanged += new EventHandler(this.BackupIncludeMediaControl_CheckedChanged);
        // 
        // BackupIncludeOutputFolderControl
        // 
        this.myNormalTablePanel1.SetColumn(this.BackupIncludeOutputFolderControl, 0);
        this.BackupIncludeOutputFolderControl.Dock = DockStyle.Left;
        this.BackupIncludeOutputFolderControl.Location = new Point(0, 127);
        this.BackupIncludeOutputFolderControl.Name = "BackupIncludeOutputFolderControl";
        this.BackupIncludeOutputFolderControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.BackupIncludeOutputFolderControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.BackupIncludeOutputFolderControl.Properties.Appearance.Options.UseFont = true;
        this.BackupIncludeOutputFolderControl.Properties.Appearance.Options.UseForeColor = true;
        this.BackupIncludeOutputFolderControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.BackupIncludeOutputFolderControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.BackupIncludeOutputFolderControl.Properties.AutoWidth = true;
        this.BackupIncludeOutputFolderControl.Properties.Caption = "Den Ausgabeordner sichern";
        this.myNormalTablePanel1.SetRow(this.BackupIncludeOutputFolderControl, 5);
        this.BackupIncludeOutputFolderControl.Size = new Size(187, 17);
        this.BackupIncludeOutputFolderControl.TabIndex = 11;
        this.BackupIncludeOutputFolderControl.Visible = false;
        this.BackupIncludeOutputFolderControl.CheckedChanged += new EventHandler(this.BackupIncludeMediaControl_CheckedChanged);
        // 
        // BackupIncludeTemplatesControl
        // 
        this.myNormalTablePanel1.SetColumn(this.BackupIncludeTemplatesControl, 0);
        this.BackupIncludeTemplatesControl.Dock = DockStyle.Left;
        this.BackupIncludeTemplatesControl.EditValue = true;
        this.BackupIncludeTemplatesControl.Location = new Point(0, 79);
        this.BackupIncludeTemplatesControl.Name = "BackupIncludeTemplatesControl";
        this.BackupIncludeTemplatesControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.BackupIncludeTemplatesControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.BackupIncludeTemplatesControl.Properties.Appearance.Options.UseFont = true;
        this.BackupIncludeTemplatesControl.Properties.Appearance.Options.UseForeColor = true;
        this.BackupIncludeTemplatesControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.BackupIncludeTemplatesControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.BackupIncludeTemplatesControl.Properties.AutoWidth = true;
        this.BackupIncludeTemplatesControl.Properties.Caption = "Vorlagenprojekte sichern";
        this.myNormalTablePanel1.SetRow(this.BackupIncludeTemplatesControl, 3);
        this.BackupIncludeTemplatesControl.Size = new Size(170, 17);
        this.BackupIncludeTemplatesControl.TabIndex = 9;
        this.BackupIncludeTemplatesControl.CheckedChanged += new EventHandler(this.BackupIncludeMediaControl_CheckedChanged);
        // 
        // BackupDownloadOnlineDataControl
        // 
        this.myNormalTablePanel1.SetColumn(this.BackupDownloadOnlineDataControl, 0);
        this.BackupDownloadOnlineDataControl.Dock = DockStyle.Left;
        this.BackupDownloadOnlineDataControl.EditValue = true;
        this.BackupDownloadOnlineDataControl.Location = new Point(0, 55);
        this.BackupDownloadOnlineDataControl.Name = "BackupDownloadOnlineDataControl";
        this.BackupDownloadOnlineDataControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.BackupDownloadOnlineDataControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.BackupDownloadOnlineDataControl.Properties.Appearance.Options.UseFont = true;
        this.BackupDownloadOnlineDataControl.Properties.Appearance.Options.UseForeColor = true;
        this.BackupDownloadOnlineDataControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.BackupDownloadOnlineDataControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.BackupDownloadOnlineDataControl.Properties.AutoWidth = true;
        this.BackupDownloadOnlineDataControl.Properties.Caption = "Online-Daten sichern";
        this.myNormalTablePanel1.SetRow(this.BackupDownloadOnlineDataControl, 2);
        this.BackupDownloadOnlineDataControl.Size = new Size(145, 17);
        this.BackupDownloadOnlineDataControl.TabIndex = 8;
        this.BackupDownloadOnlineDataControl.CheckedChanged += new EventHandler(this.BackupIncludeMediaControl_CheckedChanged);
        // 
        // BackupIncludeMediaControl
        // 
        this.myNormalTablePanel1.SetColumn(this.BackupIncludeMediaControl, 0);
        this.BackupIncludeMediaControl.Dock = DockStyle.Left;
        this.BackupIncludeMediaControl.EditValue = true;
        this.BackupIncludeMediaControl.Location = new Point(0, 31);
        this.BackupIncludeMediaControl.Name = "BackupIncludeMediaControl";
        this.BackupIncludeMediaControl.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.BackupIncludeMediaControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.BackupIncludeMediaControl.Properties.Appearance.Options.UseFont = true;
        this.BackupIncludeMediaControl.Properties.Appearance.Options.UseForeColor = true;
        this.BackupIncludeMediaControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        this.BackupIncludeMediaControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.BackupIncludeMediaControl.Properties.AutoWidth = true;
        this.BackupIncludeMediaControl.Properties.Caption = "Bilder und Dateien sichern";
        this.myNormalTablePanel1.SetRow(this.BackupIncludeMediaControl, 1);
        this.BackupIncludeMediaControl.Size = new Size(176, 17);
        this.BackupIncludeMediaControl.TabIndex = 7;
        this.BackupIncludeMediaControl.CheckedChanged += new EventHandler(this.BackupIncludeMediaControl_CheckedChanged);
        // 
        // label2
        // 
        this.label2.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.label2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.label2.Appearance.Options.UseFont = true;
        this.label2.Appearance.Options.UseForeColor = true;
        this.label2.Appearance.Options.UseTextOptions = true;
        this.label2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
        this.label2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.myNormalTablePanel1.SetColumn(this.label2, 0);
        this.label2.Dock = DockStyle.Fill;
        this.label2.IsGrayed = false;
        this.label2.Location = new Point(0, 0);
        this.label2.Margin = new Padding(0, 0, 0, 14);
        this.label2.Name = "label2";
        this.myNormalTablePanel1.SetRow(this.label2, 0);
        this.label2.Size = new Size(364, 17);
        this.label2.TabIndex = 6;
        this.label2.Text = "Die Website wird immer gesichert. Zusätzlich sichern:";
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.label2);
        this.myNormalTablePanel1.Controls.Add(this.BackupIncludeOutputFolderControl);
        this.myNormalTablePanel1.Controls.Add(this.backupCurrentLayoutCheckBox);
        this.myNormalTablePanel1.Controls.Add(this.BackupIncludeMediaControl);
        this.myNormalTablePanel1.Controls.Add(this.BackupDownloadOnlineDataControl);
        this.myNormalTablePanel1.Controls.Add(this.BackupIncludeTemplatesControl);
        this.myNormalTablePanel1.Dock = DockStyle.Fill;
        this.myNormalTablePanel1.Location = new Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new Size(364, 208);
        this.myNormalTablePanel1.TabIndex = 0;
        // 
        // BackupConfigurationElementsContentControl
        // 
        this.Appearance.BackColor = Color.Transparent;
        this.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
        this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new SizeF(8F, 20F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Name = "BackupConfigurationElementsContentControl";
        this.Size = new Size(364, 208);
        ((ISupportInitialize)this.backupCurrentLayoutCheckBox.Properties).EndInit();
        ((ISupportInitialize)this.BackupIncludeOutputFolderControl.Properties).EndInit();
        ((ISupportInitialize)this.BackupIncludeTemplatesControl.Properties).EndInit();
        ((ISupportInitialize)this.BackupDownloadOnlineDataControl.Properties).EndInit();
        ((ISupportInitialize)this.BackupIncludeMediaControl.Properties).EndInit();
        ((ISupportInitialize)this.myNormalTablePanel1).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
    }
}
