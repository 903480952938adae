/*
 * Provides a modal dialog that edits an ActiveDirectoryImportConfiguration through five tabbed
 * content controls for settings, schema, groups, users and import options, each handed this form
 * through Initialize. On Shown, the configuration is copied into the controls, and on OK it is
 * copied back. The schema control supplies the directory object stored in AD, and the group and
 * user lists are filled from it afterwards. A shared _ignoreUpdateUI flag suppresses refreshes
 * during bulk fills, and every refresh recomputes whether OK is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraTab;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.DirectoryServices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

namespace NorvoFen.Main.UserManagement.Import
{
    public class ActiveDirectoryImportConfigurationEditForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Set from the schema control each time FillUserListsAndGroupLists runs and null before
        /// the first run; internal so other code in the assembly can read it.
        /// </summary>
        internal ActiveDirectory? AD { get; private set; }

        /// <summary>
        /// While true, DoUpdateUI does nothing. Each user saves and restores the previous value
        /// rather than resetting it to false, so when FillItemToControls calls
        /// FillUserListsAndGroupLists, the inner restore leaves it true until the outer finally
        /// block.
        /// </summary>
        private bool _ignoreUpdateUI;

        private IContainer? components;
        private MySimpleButton buttonOK;
        private MySimpleButton buttonCancel;
        private FormBottomPanel formBottomPanel1;
        private MyArrowImageListBoxWithPaddingControl optionsTabPageSelectorControl;
        private MyHelperXtraTabControl xtraTabControl1;
        private MyHelperXtraTabPage settingsTabPage;
        private MyGroupControlForArrowDialogs myGroupControl2;
        private MyHelperXtraTabPage schemaTabPage;
        private MyGroupControlForArrowDialogs myGroupControl1;
        private MyHelperXtraTabPage groupsTabPage;
        private MyGroupControlForArrowDialogs myGroupControl3;
        private MyHelperXtraTabPage usersTabPage;
        private MyGroupControlForArrowDialogs myGroupControl4;
        private MyHelperXtraTabPage importOptionsTabPage;
        private MyGroupControlForArrowDialogs myGroupControl5;
        private FormTopHorizontalLine formTopHorizontalLine;
        private ActiveDirectoryImportSettingsContentControl settingsContent;
        private ActiveDirectoryImportSchemaContentControl schemaContent;
        private ActiveDirectoryImportGroupsContentControl groupsContent;
        private ActiveDirectoryImportUsersContentControl usersContent;
        private ActiveDirectoryImportOptionsContentControl optionsContent;
        private MyFooterTablePanel tablePanel1;

        public ActiveDirectoryImportConfigurationEditForm()
        {
            InitializeComponent();

            // In the designer the content controls are not wired or initialized.
            if (!DesignModeHelper.IsDesignMode)
            {
                // A change in any one content control refreshes the whole form, which in turn
                // refreshes all five controls and re-evaluates the OK button.
                settingsContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
                usersContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
                groupsContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
                schemaContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };
                optionsContent.NeedUpdateUI += delegate { PerformUpdateUI(null); };

                settingsContent.Initialize(this);
                usersContent.Initialize(this);
                groupsContent.Initialize(this);
                schemaContent.Initialize(this);
                optionsContent.Initialize(this);
            }
        }

        /// <summary>
        /// The caller must set this before the dialog is shown; FillItemToControls skips loading
        /// when it is null, but FillControlsToItem does not check it.
        /// </summary>
        public ActiveDirectoryImportConfiguration SelectedObject { get; set; } = null!;

        public bool AreLdapSettingsValid
        {
            get
            {
                return schemaContent.IsValid();
            }
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The refresh is skipped when the UuiController does not allow it, or while a bulk
            // fill is in progress.
            if (information.CanDoUpdateUI(UuiController))
            {
                if (!_ignoreUpdateUI)
                {
                    base.DoUpdateUI(information);
                    settingsContent.PerformUpdateUI(null);
                    usersContent.PerformUpdateUI(null);
                    groupsContent.PerformUpdateUI(null);
                    schemaContent.PerformUpdateUI(null);
                    optionsContent.PerformUpdateUI(null);

                    // OK is enabled only when the settings control accepts its input and the
                    // schema control reports valid LDAP settings; either failing disables it.
                    buttonOK.Enabled =
                        settingsContent.CanOK() &&
                        AreLdapSettingsValid;
                }
            }
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            if (SelectedObject != null)
            {
                using (new WaitCursor(this))
                {
                    bool old = _ignoreUpdateUI;
                    _ignoreUpdateUI = true;
                    try
                    {
                        settingsContent.FillItemToControls();
                        usersContent.FillItemToControls();
                        groupsContent.FillItemToControls();
                        schemaContent.FillItemToControls();
                        optionsContent.FillItemToControls();

                        // This runs after schemaContent has been filled, because it reads the
                        // directory object from the schema control's current values.
                        FillUserListsAndGroupLists();
                    }
                    finally
                    {
                        _ignoreUpdateUI = old;
                    }
                }
            }
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            settingsContent.FillControlsToItem();
            usersContent.FillControlsToItem();
            groupsContent.FillControlsToItem();
            schemaContent.FillControlsToItem();
            optionsContent.FillControlsToItem();
        }

        #region Event Handlers
        
        /// <summary>
        /// Takes the directory object from the schema control first, so both lists load against the
        /// current schema. It then fills both lists with refreshes suppressed and triggers one
        /// refresh at the end. When called from inside FillItemToControls the flag is still true,
        /// so that final refresh is skipped, and the Shown handler performs it instead.
        /// </summary>
        internal void FillUserListsAndGroupLists()
        {
            AD = schemaContent.GetAd();

            bool old = _ignoreUpdateUI;
            _ignoreUpdateUI = true;
            try
            {
                groupsContent.FillGroupList();
                usersContent.FillUserList();
            }
            finally
            {
                _ignoreUpdateUI = old;
            }

            PerformUpdateUI(null);
        }

        /// <summary>
        /// Exceptions are reported through MainHost because an async void handler cannot pass them
        /// to its caller. The selector list is bound to the tab control only after the lists are
        /// filled.
        /// </summary>
        private async void ImportActiveDirectoryUsersAndGroupsForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    CenterToParent();

                    await InitiallyFillLists();
                    PerformUpdateUI(null);

                    optionsTabPageSelectorControl.EffectiveListBox.BindToTabControl(xtraTabControl1);
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Runs after Load, so the configuration is copied into the controls once the form is
        /// visible, followed by a refresh with suppression lifted.
        /// </summary>
        private async void ImportActiveDirectoryUsersAndGroupsForm_Shown(object sender, EventArgs e)
        {
            try
            {
                await FillItemToControls();
                PerformUpdateUI(null);
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void ImportActiveDirectoryUsersAndGroupsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Clicking OK would set DialogResult to OK and close the form at the first await, before
        /// the item is written. Setting it to None holds the form open until FillControlsToItem
        /// finishes, and restoring the saved value then closes it. If FillControlsToItem throws,
        /// DialogResult stays None and the dialog remains open.
        /// </summary>
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult oldResult = DialogResult;
                DialogResult = DialogResult.None;
                await FillControlsToItem();
                DialogResult = oldResult;
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab pages are added in the order settings, schema, groups, users, options, and the
        /// selector list is bound to them in the Load handler. In the footer, column 0 is a
        /// relative filler that pushes OK (column 1) and Cancel (column 2) to the right. Enter and
        /// Escape map to these buttons through AcceptButton and CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new MySimpleButton();
            this.buttonCancel = new MySimpleButton();
            this.xtraTabControl1 = new MyHelperXtraTabControl();
            this.settingsTabPage = new MyHelperXtraTabPage();
            this.myGroupControl2 = new MyGroupControlForArrowDialogs();
            this.settingsContent = new ActiveDirectoryImportSettingsContentControl();
            this.schemaTabPage = new MyHelperXtraTabPage();
            this.myGroupControl1 = new MyGroupControlForArrowDialogs();
            this.schemaContent = new ActiveDirectoryImportSchemaContentControl();
            this.groupsTabPage = new MyHelperXtraTabPage();
            this.myGroupControl3 = new MyGroupControlForArrowDialogs();
            this.groupsContent = new ActiveDirectoryImportGroupsContentControl();
            this.usersTabPage = new MyHelperXtraTabPage();
            this.myGroupControl4 = new MyGroupControlForArrowDialogs();
            this.usersContent = new ActiveDirectoryImportUsersContentControl();
            this.importOptionsTabPage = new MyHelperXtraTabPage();
            this.myGroupControl5 = new MyGroupControlForArrowDialogs();
            this.optionsContent = new ActiveDirectoryImportOptionsContentControl();
            this.optionsTabPageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
            this.formBottomPanel1 = new FormBottomPanel();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.tablePanel1 = new MyFooterTablePanel();
            ((ISupportInitialize)this.xtraTabControl1).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.settingsTabPage.SuspendLayout();
            ((ISupportInitialize)this.myGroupControl2).BeginInit();
            this.myGroupControl2.SuspendLayout();
            this.schemaTabPage.SuspendLayout();
            ((ISupportInitialize)this.myGroupControl1).BeginInit();
            this.myGroupControl1.SuspendLayout();
            this.groupsTabPage.SuspendLayout();
            ((ISupportInitialize)this.myGroupControl3).BeginInit();
            this.myGroupControl3.SuspendLayout();
            this.usersTabPage.SuspendLayout();
            ((ISupportInitialize)this.myGroupControl4).BeginInit();
            this.myGroupControl4.SuspendLayout();
            this.importOptionsTabPage.SuspendLayout();
            ((ISupportInitialize)this.myGroupControl5).BeginInit();
            this.myGroupControl5.SuspendLayout();
            ((ISupportInitialize)this.optionsTabPageSelectorControl).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)this.tablePanel1).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Dock = DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new Point(0, 0);
            this.buttonOK.InternalImageOffset = new Point(0, 0);
            this.buttonOK.Location = new Point(470, 0);
            this.buttonOK.Margin = new Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new Size(93, 26);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.ImeMode = ImeMode.NoControl;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(568, 0);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Dock = DockStyle.Fill;
            this.xtraTabControl1.Location = new Point(176, 1);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.settingsTabPage;
            this.xtraTabControl1.Size = new Size(515, 527);
            this.xtraTabControl1.TabIndex = 15;
            this.xtraTabControl1.TabPages.AddRange(new XtraTabPage[] {
                this.settingsTabPage,
                this.schemaTabPage,
                this.groupsTabPage,
                this.usersTabPage,
                this.importOptionsTabPage});
            // 
            // settingsTabPage
            // 
            this.settingsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.settingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.settingsTabPage.Controls.Add(this.myGroupControl2);
            this.settingsTabPage.Margin = new Padding(0);
            this.settingsTabPage.Name = "settingsTabPage";
            this.settingsTabPage.Size = new Size(513, 502);
            this.settingsTabPage.Text = "User";
            // 
            // myGroupControl2
            // 
            this.myGroupControl2.Controls.Add(this.settingsContent);
            this.myGroupControl2.Dock = DockStyle.Fill;
            this.myGroupControl2.Location = new Point(0, 0);
            this.myGroupControl2.Name = "myGroupControl2";
            this.myGroupControl2.Size = new Size(513, 502);
            this.myGroupControl2.TabIndex = 22;
            this.myGroupControl2.Text = "Einstellungen";
            // 
            // settingsContent
            // 
            this.settingsContent.Appearance.BackColor = Color.Transparent;
            this.settingsContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.settingsContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.settingsContent.Appearance.Options.UseBackColor = true;
            this.settingsContent.Appearance.Options.UseFont = true;
            this.settingsContent.Appearance.Options.UseForeColor = true;
            this.settingsContent.AutoScrollPositionX = 0;
            this.settingsContent.AutoScrollPositionY = 0;
            this.settingsContent.Dock = DockStyle.Fill;
            this.settingsContent.Location = new Point(40, 40);
            this.settingsContent.Name = "settingsContent";
            this.settingsContent.Size = new Size(432, 421);
            this.settingsContent.TabIndex = 2;
            // 
            // schemaTabPage
            // 
            this.schemaTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.schemaTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.schemaTabPage.Controls.Add(this.myGroupControl1);
            this.schemaTabPage.Margin = new Padding(0);
            this.schemaTabPage.Name = "schemaTabPage";
            this.schemaTabPage.Size = new Size(513, 502);
            this.schemaTabPage.Text = "More options";
            // 
            // myGroupControl1
            // 
            this.myGroupControl1.Controls.Add(this.schemaContent);
            this.myGroupControl1.Dock = DockStyle.Fill;
            this.myGroupControl1.Location = new Point(0, 0);
            this.myGroupControl1.Name = "myGroupControl1";
            this.myGroupControl1.Size = new Size(513, 502);
            this.myGroupControl1.TabIndex = 22;
            this.myGroupControl1.Text = "Schema";
            // 
            // schemaContent
            // 
            this.schemaContent.Appearance.BackColor = Color.Transparent;
            this.schemaContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.schemaContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.schemaContent.Appearance.Options.UseBackColor = true;
            this.schemaContent.Appearance.Options.UseFont = true;
            this.schemaContent.Appearance.Options.UseForeColor = true;
            this.schemaContent.AutoScrollPositionX = 0;
            this.schemaContent.AutoScrollPositionY = 0;
            this.schemaContent.Dock = DockStyle.Fill;
            this.schemaContent.Location = new Point(40, 40);
            this.schemaContent.Name = "schemaContent";
            this.schemaContent.Size = new Size(432, 421);
            this.schemaContent.TabIndex = 11;
            // 
            // groupsTabPage
            // 
            this.groupsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.groupsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.groupsTabPage.Controls.Add(this.myGroupControl3);
            this.groupsTabPage.Margin = new Padding(0);
            this.groupsTabPage.Name = "groupsTabPage";
            this.groupsTabPage.Size = new Size(513, 502);
            this.groupsTabPage.Text = "Groups";
            // 
            // myGroupControl3
            // 
            this.myGroupControl3.Controls.Add(this.groupsContent);
            this.myGroupControl3.Dock = DockStyle.Fill;
            this.myGroupControl3.Location = new Point(0, 0);
            this.myGroupControl3.Name = "myGroupControl3";
            this.myGroupControl3.Size = new Size(513, 502);
            this.myGroupControl3.TabIndex = 22;
            this.myGroupControl3.Text = "Gruppen";
            // 
            // groupsContent
            // 
            this.groupsContent.Appearance.BackColor = Color.Transparent;
            this.groupsContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.groupsContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.groupsContent.Appearance.Options.UseBackColor = true;
            this.groupsContent.Appearance.Options.UseFont = true;
            this.groupsContent.Appearance.Options.UseForeColor = true;
            this.groupsContent.AutoScrollPositionX = 0;
            this.groupsContent.AutoScrollPositionY = 0;
            this.groupsContent.Dock = DockStyle.Fill;
            this.groupsContent.Location = new Point(40, 40);
            this.groupsContent.Name = "groupsContent";
            this.groupsContent.Size = new Size(432, 421);
            this.groupsContent.TabIndex = 0;
            // 
            // usersTabPage
            // 
            this.usersTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.usersTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.usersTabPage.Controls.Add(this.myGroupControl4);
            this.usersTabPage.Margin = new Padding(0);
            this.usersTabPage.Name = "usersTabPage";
            this.usersTabPage.Size = new Size(513, 502);
            this.usersTabPage.Text = "Information";
            // 
            // myGroupControl4
            // 
            this.myGroupControl4.Controls.Add(this.usersContent);
            this.myGroupControl4.Dock = DockStyle.Fill;
            this.myGroupControl4.Location = new Point(0, 0);
            this.myGroupControl4.Name = "myGroupControl4";
            this.myGroupControl4.Size = new Size(513, 502);
            this.myGroupControl4.TabIndex = 22;
            this.myGroupControl4.Text = "Benutzer";
            // 
            // usersContent
            // 
            this.usersContent.Appearance.BackColor = Color.Transparent;
            this.usersContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.usersContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.usersContent.Appearance.Options.UseBackColor = true;
            this.usersContent.Appearance.Options.UseFont = true;
            this.usersContent.Appearance.Options.UseForeColor = true;
            this.usersContent.AutoScrollPositionX = 0;
            this.usersContent.AutoScrollPositionY = 0;
            this.usersContent.Dock = DockStyle.Fill;
            this.usersContent.Location = new Point(40, 40);
            this.usersContent.Name = "usersContent";
            this.usersContent.Size = new Size(432, 421);
            this.usersContent.TabIndex = 0;
            // 
            // importOptionsTabPage
            // 
            this.importOptionsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.importOptionsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.importOptionsTabPage.Controls.Add(this.myGroupControl5);
            this.importOptionsTabPage.Margin = new Padding(0);
            this.importOptionsTabPage.Name = "importOptionsTabPage";
            this.importOptionsTabPage.Size = new Size(513, 502);
            this.importOptionsTabPage.Text = "myHelperXtraTabPage1";
            // 
            // myGroupControl5
            // 
            this.myGroupControl5.Controls.Add(this.optionsContent);
            this.myGroupControl5.Dock = DockStyle.Fill;
            this.myGroupControl5.Location = new Point(0, 0);
            this.myGroupControl5.Name = "myGroupControl5";
            this.myGroupControl5.Size = new Size(513, 502);
            this.myGroupControl5.TabIndex = 23;
            this.myGroupControl5.Text = "Import";
            // 
            // optionsContent
            // 
            this.optionsContent.Appearance.BackColor = Color.Transparent;
            this.optionsContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.optionsContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.optionsContent.Appearance.Options.UseBackColor = true;
            this.optionsContent.Appearance.Options.UseFont = true;
            this.optionsContent.Appearance.Options.UseForeColor = true;
            this.optionsContent.AutoScrollPositionX = 0;
            this.optionsContent.AutoScrollPositionY = 0;
            this.optionsContent.Dock = DockStyle.Fill;
            this.optionsContent.Location = new Point(40, 40);
            this.optionsContent.Name = "optionsContent";
            this.optionsContent.Size = new Size(432, 421);
            this.optionsContent.TabIndex = 0;
            // 
            // optionsTabPageSelectorControl
            // 
            this.optionsTabPageSelectorControl.Dock = DockStyle.Left;
            this.optionsTabPageSelectorControl.Location = new Point(0, 1);
            this.optionsTabPageSelectorControl.Margin = new Padding(3, 3, 3, 9);
            this.optionsTabPageSelectorControl.Name = "optionsTabPageSelectorControl";
            this.optionsTabPageSelectorControl.Size = new Size(176, 527);
            this.optionsTabPageSelectorControl.TabIndex = 14;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formBottomPanel1.Location = new Point(0, 528);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(691, 44);
            this.formBottomPanel1.TabIndex = 19;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(691, 1);
            this.formTopHorizontalLine.TabIndex = 20;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new Size(661, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // ActiveDirectoryImportConfigurationEditForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(691, 572);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.optionsTabPageSelectorControl);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ActiveDirectoryImportConfigurationEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Active-Directory-Import-Konfiguration";
            this.FormClosing += new FormClosingEventHandler(this.ImportActiveDirectoryUsersAndGroupsForm_FormClosing);
            this.Load += new EventHandler(this.ImportActiveDirectoryUsersAndGroupsForm_Load);
            this.Shown += new EventHandler(this.ImportActiveDirectoryUsersAndGroupsForm_Shown);
            ((ISupportInitialize)this.xtraTabControl1).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.settingsTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.myGroupControl2).EndInit();
            this.myGroupControl2.ResumeLayout(false);
            this.schemaTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.myGroupControl1).EndInit();
            this.myGroupControl1.ResumeLayout(false);
            this.groupsTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.myGroupControl3).EndInit();
            this.myGroupControl3.ResumeLayout(false);
            this.usersTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.myGroupControl4).EndInit();
            this.myGroupControl4.ResumeLayout(false);
            this.importOptionsTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.myGroupControl5).EndInit();
            this.myGroupControl5.ResumeLayout(false);
            ((ISupportInitialize)this.optionsTabPageSelectorControl).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)this.tablePanel1).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
