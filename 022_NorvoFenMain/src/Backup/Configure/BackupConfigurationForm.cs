/*
 * Edits a project's backup settings through four content controls: general, location, interval and
 * elements. Each sits on its own tab page, and a side list box bound to the tab control picks the
 * page. A refresh request from any content control is routed into DoUpdateUI, which refreshes all
 * four and decides whether OK is enabled. On load the controls are filled from the stored
 * settings. On OK their values are written back, copied into a new ProjectBackupSettings for the
 * current project, and the project's general settings are stored.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;

using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using System.Threading.Tasks;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Backup.Configure
{
    public class BackupConfigurationForm : DevExpressXtraFormBase
    {
        private IContainer components;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MyGroupControlForArrowDialogs ElementsToBackupGroupBox;
        private MyGroupControlForArrowDialogs BackupDestinationGroupBox;
        private MyGroupControlForArrowDialogs BackupScheduleGroupBox;
        private MyArrowImageListBoxWithPaddingControl backupConfigurationTabPageSelectorControl;
        private MyHelperXtraTabControl tabControl;
        private MyHelperXtraTabPage generalTabPage;
        private MyHelperXtraTabPage elementsTabPage;
        private MyHelperXtraTabPage locationTabPage;
        private MyHelperXtraTabPage intervalTabPage;
        private MyGroupControlForArrowDialogs groupControl1;
        private FormBottomPanel formBottomPanel1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private BackupConfigurationGeneralContentControl generalContent;
        private BackupConfigurationLocationContentControl locationContent;
        private BackupConfigurationIntervalContentControl intervalContent;
        private BackupConfigurationElementsContentControl elementsContent;
        private MyFooterTablePanel tablePanel1;

        public BackupConfigurationForm()
        {
            InitializeComponent();

            // In design mode everything below is skipped, so the designer runs only
            // InitializeComponent.
            if (DesignModeHelper.IsDesignMode) return;

            // Every content control sends its refresh request to the form, because the OK and
            // defaults buttons depend on all four controls at once.
            generalContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
            locationContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
            intervalContent.NeedUpdateUI += (a, b) => PerformUpdateUI();
            elementsContent.NeedUpdateUI += (a, b) => PerformUpdateUI();

            generalContent.Initialize(this);
            locationContent.Initialize(this);
            intervalContent.Initialize(this);
            elementsContent.Initialize(this);

            // The reset is triggered from the general tab but applies only to the other three
            // controls. The general control's own values are left as they are, and the refresh
            // that follows re-evaluates OK against the new values.
            generalContent.NeedDefaults += (a, b) =>
                {
                    locationContent.SetDefaults();
                    intervalContent.SetDefaults();
                    elementsContent.SetDefaults();

                    PerformUpdateUI();
                };

            // The general tab shows its defaults button if at least one of the other three
            // controls asks for it. The answer is written back into the event args.
            generalContent.NeedWantDefaultsButtonVisible += (_, e) => e.ButtonVisible =
                locationContent.WantShowDefaultsButton() ||
                intervalContent.WantShowDefaultsButton() || 
                elementsContent.WantShowDefaultsButton();
        }
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Nothing is refreshed unless CanDoUpdateUI allows it for this form's UuiController.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                
                generalContent.PerformUpdateUI();
                locationContent.PerformUpdateUI();
                intervalContent.PerformUpdateUI();
                elementsContent.PerformUpdateUI();

                generalContent.CheckShowHideDefaultsButton();

                // While the general control reports enabled, OK requires location, interval and
                // elements all to pass CanOK. When it is disabled, OK stays clickable whatever the
                // other tabs hold.
                if (generalContent.IsEnabled())
                {
                    buttonOK.Enabled = locationContent.CanOK() && intervalContent.CanOK() && elementsContent.CanOK();
                }
                else
                {
                    buttonOK.Enabled = true;
                }
            }
        }
        private async void createBackupForm_Load(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode) return;

            CenterToParent();

            // If the selector has no effective list box, nothing is bound and pages change only
            // through the tab control itself.
            backupConfigurationTabPageSelectorControl.EffectiveListBox?.BindToTabControl(tabControl);

            // The UI refresh runs after loading, so OK's enabled state reflects the loaded values
            // rather than the designer defaults.
            await FillItemToControls();
            PerformUpdateUI();
        }
        private void createBackupForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only the elements control is told about closing, and it is told on every close path:
            // OK, Cancel or the window frame.
            elementsContent.NotifyClosing();
        }
        private async void cmdOK_Click(object sender, EventArgs e)
        {
            await FillControlsToItem();
            // DialogResult is set only after the save has been awaited.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Each control first writes its UI into its own item. FillInfos then copies the values
        /// into a ProjectBackupSettings built for MainHost's current project. The general settings
        /// are stored last, after all four controls have contributed.
        /// </summary>
        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            generalContent.FillControlsToItem();
            locationContent.FillControlsToItem();
            intervalContent.FillControlsToItem();
            elementsContent.FillControlsToItem();

            var project = MainHost.Instance.Project;
            var projectBackupSettings = new ProjectBackupSettings(project, MainHost.Instance);

            generalContent.FillInfos(projectBackupSettings);
            locationContent.FillInfos(projectBackupSettings);
            intervalContent.FillInfos(projectBackupSettings);
            elementsContent.FillInfos(projectBackupSettings);

            project.SettingsGeneral.Store();
        }
        /// <summary>
        /// Loading runs in the same order as saving: the base class, then general, location,
        /// interval and elements.
        /// </summary>
        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            generalContent.FillItemToControls();
            locationContent.FillItemToControls();
            intervalContent.FillItemToControls();
            elementsContent.FillItemToControls();

            MainHost.Instance.Project.SettingsGeneral.Store();
        }
        /// <summary>
        /// The elements control is notified before every page switch. The switch itself is never
        /// cancelled here.
        /// </summary>
        private void tabControl_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            elementsContent.NotifySelectedPageChanging();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The selector is docked left at 150 px and the tab control fills the rest. In the footer,
        /// a relative first column pushes OK (98 px including its 5 px right margin) and Cancel (93
        /// px) to the right. AcceptButton and CancelButton map Enter and Esc to these two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            backupConfigurationTabPageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
            tabControl = new MyHelperXtraTabControl();
            generalTabPage = new MyHelperXtraTabPage();
            groupControl1 = new MyGroupControlForArrowDialogs();
            generalContent = new BackupConfigurationGeneralContentControl();
            locationTabPage = new MyHelperXtraTabPage();
            BackupDestinationGroupBox = new MyGroupControlForArrowDialogs();
            locationContent = new BackupConfigurationLocationContentControl();
            intervalTabPage = new MyHelperXtraTabPage();
            BackupScheduleGroupBox = new MyGroupControlForArrowDialogs();
            intervalContent = new BackupConfigurationIntervalContentControl();
            elementsTabPage = new MyHelperXtraTabPage();
            ElementsToBackupGroupBox = new MyGroupControlForArrowDialogs();
            elementsContent = new BackupConfigurationElementsContentControl();
            buttonCancel = new MySimpleButton();
            buttonOK = new MySimpleButton();
            formBottomPanel1 = new FormBottomPanel();
            formTopHorizontalLine = new FormTopHorizontalLine();
            tablePanel1 = new MyFooterTablePanel();
            ((ISupportInitialize)backupConfigurationTabPageSelectorControl).BeginInit();
            ((ISupportInitialize)tabControl).BeginInit();
            tabControl.SuspendLayout();
            generalTabPage.SuspendLayout();
            ((ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            locationTabPage.SuspendLayout();
            ((ISupportInitialize)BackupDestinationGroupBox).BeginInit();
            BackupDestinationGroupBox.SuspendLayout();
            intervalTabPage.SuspendLayout();
            ((ISupportInitialize)BackupScheduleGroupBox).BeginInit();
            BackupScheduleGroupBox.SuspendLayout();
            elementsTabPage.SuspendLayout();
            ((ISupportInitialize)ElementsToBackupGroupBox).BeginInit();
            ElementsToBackupGroupBox.SuspendLayout();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // backupConfigurationTabPageSelectorControl
            // 
            backupConfigurationTabPageSelectorControl.Dock = DockStyle.Left;
            backupConfigurationTabPageSelectorControl.Location = new Point(0, 1);
            backupConfigurationTabPageSelectorControl.Margin = new Padding(0);
            backupConfigurationTabPageSelectorControl.Name = "backupConfigurationTabPageSelectorControl";
            backupConfigurationTabPageSelectorControl.Size = new Size(150, 409);
            backupConfigurationTabPageSelectorControl.TabIndex = 0;
            // 
            // tabControl
            // 
            tabControl.Dock = DockStyle.Fill;
            tabControl.Location = new Point(150, 1);
            tabControl.Name = "tabControl";
            tabControl.SelectedTabPage = generalTabPage;
            tabControl.Size = new Size(456, 409);
            tabControl.TabIndex = 0;
            tabControl.TabPages.AddRange(new XtraTabPage[] { generalTabPage, locationTabPage, intervalTabPage, elementsTabPage });
            tabControl.SelectedPageChanging += tabControl_SelectedPageChanging;
            // 
            // generalTabPage
            // 
            generalTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            generalTabPage.Appearance.PageClient.Options.UseBackColor = true;
            generalTabPage.Controls.Add(groupControl1);
            generalTabPage.Margin = new Padding(0);
            generalTabPage.Name = "generalTabPage";
            generalTabPage.Size = new Size(454, 384);
            generalTabPage.Text = "Backup";
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(generalContent);
            groupControl1.Dock = DockStyle.Fill;
            groupControl1.Location = new Point(0, 0);
            groupControl1.Name = "groupControl1";
            groupControl1.Size = new Size(454, 384);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "Backup";
            // 
            // generalContent
            // 
            generalContent.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            generalContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            generalContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            generalContent.Appearance.Options.UseBackColor = true;
            generalContent.Appearance.Options.UseFont = true;
            generalContent.Appearance.Options.UseForeColor = true;
            generalContent.AutoScrollPositionX = 0;
            generalContent.AutoScrollPositionY = 0;
            generalContent.Dock = DockStyle.Fill;
            generalContent.Location = new Point(40, 40);
            generalContent.Name = "generalContent";
            generalContent.Size = new Size(373, 303);
            generalContent.TabIndex = 103;
            // 
            // locationTabPage
            // 
            locationTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            locationTabPage.Appearance.PageClient.Options.UseBackColor = true;
            locationTabPage.Controls.Add(BackupDestinationGroupBox);
            locationTabPage.Margin = new Padding(0);
            locationTabPage.Name = "locationTabPage";
            locationTabPage.Size = new Size(454, 384);
            locationTabPage.Text = "Speicherort";
            // 
            // BackupDestinationGroupBox
            // 
            BackupDestinationGroupBox.Controls.Add(locationContent);
            BackupDestinationGroupBox.Dock = DockStyle.Fill;
            BackupDestinationGroupBox.Location = new Point(0, 0);
            BackupDestinationGroupBox.Name = "BackupDestinationGroupBox";
            BackupDestinationGroupBox.Size = new Size(454, 384);
            BackupDestinationGroupBox.TabIndex = 0;
            BackupDestinationGroupBox.Text = "Speicherort";
            // 
            // locationContent
            // 
            locationContent.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            locationContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            locationContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            locationContent.Appearance.Options.UseBackColor = true;
            locationContent.Appearance.Options.UseFont = true;
            locationContent.Appearance.Options.UseForeColor = true;
            locationContent.AutoScrollPositionX = 0;
            locationContent.AutoScrollPositionY = 0;
            locationContent.Dock = DockStyle.Fill;
            locationContent.Location = new Point(40, 40);
            locationContent.Name = "locationContent";
            locationContent.Size = new Size(373, 303);
            locationContent.TabIndex = 11;
            // 
            // intervalTabPage
            // 
            intervalTabPage.Appearance.PageClient.Options.UseBackColor = true;
            intervalTabPage.Controls.Add(BackupScheduleGroupBox);
            intervalTabPage.Margin = new Padding(0);
            intervalTabPage.Name = "intervalTabPage";
            intervalTabPage.Size = new Size(454, 384);
            intervalTabPage.Text = "Intervall";
            // 
            // BackupScheduleGroupBox
            // 
            BackupScheduleGroupBox.Controls.Add(intervalContent);
            BackupScheduleGroupBox.Dock = DockStyle.Fill;
            BackupScheduleGroupBox.Location = new Point(0, 0);
            BackupScheduleGroupBox.Name = "BackupScheduleGroupBox";
            BackupScheduleGroupBox.Size = new Size(454, 384);
            BackupScheduleGroupBox.TabIndex = 4;
            BackupScheduleGroupBox.Text = "Intervall";
            // 
            // intervalContent
            // 
            intervalContent.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            intervalContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            intervalContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            intervalContent.Appearance.Options.UseBackColor = true;
            intervalContent.Appearance.Options.UseFont = true;
            intervalContent.Appearance.Options.UseForeColor = true;
            intervalContent.AutoScrollPositionX = 0;
            intervalContent.AutoScrollPositionY = 0;
            intervalContent.Dock = DockStyle.Fill;
            intervalContent.Location = new Point(40, 40);
            intervalContent.Name = "intervalContent";
            intervalContent.Size = new Size(373, 303);
            intervalContent.TabIndex = 4;
            // 
            // elementsTabPage
            // 
            elementsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            elementsTabPage.Controls.Add(ElementsToBackupGroupBox);
            elementsTabPage.Margin = new Padding(0);
            elementsTabPage.Name = "elementsTabPage";
            elementsTabPage.Size = new Size(454, 384);
            elementsTabPage.Text = "Elemente";
            // 
            // ElementsToBackupGroupBox
            // 
            ElementsToBackupGroupBox.Controls.Add(elementsContent);
            ElementsToBackupGroupBox.Dock = DockStyle.Fill;
            ElementsToBackupGroupBox.Location = new Point(0, 0);
            ElementsToBackupGroupBox.Name = "ElementsToBackupGroupBox";
            ElementsToBackupGroupBox.Size = new Size(454, 384);
            ElementsToBackupGroupBox.TabIndex = 2;
            ElementsToBackupGroupBox.Text = "Elemente";
            // 
            // elementsContent
            // 
            elementsContent.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            elementsContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            elementsContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            elementsContent.Appearance.Options.UseBackColor = true;
            elementsContent.Appearance.Options.UseFont = true;
            elementsContent.Appearance.Options.UseForeColor = true;
            elementsContent.AutoScrollPositionX = 0;
            elementsContent.AutoScrollPositionY = 0;
            elementsContent.Dock = DockStyle.Fill;
            elementsContent.Location = new Point(40, 40);
            elementsContent.Name = "elementsContent";
            elementsContent.Size = new Size(373, 303);
            elementsContent.TabIndex = 6;
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 2);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new Point(483, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "ABRECHEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOK, 1);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new Point(385, 0);
            buttonOK.Margin = new Padding(0, 0, 5, 0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(93, 26);
            buttonOK.TabIndex = 0;
            buttonOK.Text = "OK";
            buttonOK.WantDrawFocusRectangle = true;
            buttonOK.Click += cmdOK_Click;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 410);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(606, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(606, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel1.Size = new Size(576, 26);
            tablePanel1.TabIndex = 5;
            // 
            // BackupConfigurationForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(606, 454);
            Controls.Add(tabControl);
            Controls.Add(backupConfigurationTabPageSelectorControl);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(580, 430);
            Name = "BackupConfigurationForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Backup konfigurieren";
            FormClosing += createBackupForm_FormClosing;
            Load += createBackupForm_Load;
            ((ISupportInitialize)backupConfigurationTabPageSelectorControl).EndInit();
            ((ISupportInitialize)tabControl).EndInit();
            tabControl.ResumeLayout(false);
            generalTabPage.ResumeLayout(false);
            ((ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            locationTabPage.ResumeLayout(false);
            ((ISupportInitialize)BackupDestinationGroupBox).EndInit();
            BackupDestinationGroupBox.ResumeLayout(false);
            intervalTabPage.ResumeLayout(false);
            ((ISupportInitialize)BackupScheduleGroupBox).EndInit();
            BackupScheduleGroupBox.ResumeLayout(false);
            elementsTabPage.ResumeLayout(false);
            ((ISupportInitialize)ElementsToBackupGroupBox).EndInit();
            ElementsToBackupGroupBox.ResumeLayout(false);
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
