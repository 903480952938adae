/*
 * Runs a fixed-size modal dialog that edits one WebProjectFolder through tab pages, each hosting a
 * content or editor control. The caller hands over the folder with SetElementToEdit, which passes
 * it to five content controls. On Load the form fills lists, copies the folder into the controls,
 * binds the left-hand list to the tab control and notifies the content controls. Any content
 * control can raise NeedUpdateUI, which becomes a form-wide refresh that fans back out to all
 * five. On OK the controls are written back to the folder, the folder is validated and the
 * in-memory caches are cleared; a ValidationException keeps the dialog open.
 */
using System;
using System.Collections.Generic;
using Zeta.VoyagerLibrary.Core.Common;
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes;
using NorvoFen.Main.Pages.Permissions;
using NorvoFen.Main.Pages.TemplateFileSelection;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;

namespace NorvoFen.Main.Pages.ProjectFolder
{
    public class ProjectFolderEditForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Set only after a complete FillItemToControls; until then FillControlsToItem does
        /// nothing, so controls that never showed the folder cannot write their blank state into
        /// it.
        /// </summary>
        private bool _everFilledItemToControl;

        private IContainer components;
        private MyArrowImageListBoxWithPaddingControl projectFolderConfigurationTabPageSelectorControl;
        private MyHelperXtraTabControl tabControl;
        private MyHelperXtraTabPage fileSettingsTabPage;
        private MyHelperXtraTabPage templateTabPage;
        private MyHelperXtraTabPage extendedTabPage;
        private MyHelperXtraTabPage pageSettingsTabPage;
        private MyHelperXtraTabPage permissionsTabPage;
        private MyGroupControlForArrowDialogs groupControl1;
        private MyGroupControlForArrowDialogs groupControl2;
        private MyGroupControlForArrowDialogs groupControl3;
        private MyGroupControlForArrowDialogs groupControl4;
        private MyGroupControlForArrowDialogs groupControl5;
        private MyHelperXtraTabPage attributesTabPage;
        private MyGroupControlForArrowDialogs groupControl7;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private AttributesEditUserControl attributesEditControl;
        private PagePermissionsEditUserControl permissionsEditControl;
        private FormBottomPanel formBottomPanel1;
        private PageTemplateFilesSelectControl templateFilesSelectControl;
        private FormTopHorizontalLine formTopHorizontalLine;
        private ProjectFolderPageContentControl pageContent;
        private ProjectFolderFileContentControl fileContent;
        private ProjectFolderExtendedContentControl extendedContent;
        private MyHelperXtraTabPage openGraphTabPage;
        private MyGroupControlForArrowDialogs openGraphGroupBox;
        private ProjectFolderEditOpenGraphContentControl openGraphContent;
        private MyHelperXtraTabPage extraMenuTabPage;
        private MyGroupControlForArrowDialogs linksGroupControl;
        private ProjectFolderExtraMenuContentControl linksContent;
        private MyFooterTablePanel tablePanel1;

        public ProjectFolderEditForm()
            : base()
        {
            this.InitializeComponent();
            // Designer hosting skips all wiring, because the handlers and Initialize calls reach
            // into the running application.
            if (DesignModeHelper.IsDesignMode == false)
            {
                // Every content control's request is routed through the form's PerformUpdateUI, so
                // DoUpdateUI refreshes all five controls, not just the one that asked.
                this.pageContent.NeedUpdateUI +=
                    (a, b) =>
                    {
                        this.PerformUpdateUI(null);
                    };

                this.linksContent.NeedUpdateUI +=
                    (a, b) =>
                    {
                        this.PerformUpdateUI(null);
                    };

                this.fileContent.NeedUpdateUI +=
                    (a, b) =>
                    {
                        this.PerformUpdateUI(null);
                    };

                this.openGraphContent.NeedUpdateUI +=
                    (a, b) =>
                    {
                        this.PerformUpdateUI(null);
                    };

                this.extendedContent.NeedUpdateUI +=
                    (a, b) =>
                    {
                        this.PerformUpdateUI(null);
                    };

                // Each content control receives this form as its host before any list filling or
                // data copying happens.
                this.pageContent.Initialize(this);
                this.linksContent.Initialize(this);
                this.fileContent.Initialize(this);
                this.openGraphContent.Initialize(this);
                this.extendedContent.Initialize(this);
                // The list box may be absent, so the handler is only attached when it exists.
                if (this.projectFolderConfigurationTabPageSelectorControl.EffectiveListBox != null)
                {
                    this.projectFolderConfigurationTabPageSelectorControl.EffectiveListBox.WantPutTabPageToNavigationListView +=
                        this.ProjectFolderEditForm_WantPutTabPageToNavigationListView;
                }

                // First removal of the permissions tab, based on the license alone;
                // InitiallyFillLists checks again with user and settings conditions added.
                if (LicensingV16.LicenseManager.Instance.HasFeature(LicensingV16.FeatureTypes.UserGroups) == false)
                {
                    this.tabControl.TabPages.Remove(this.permissionsTabPage);
                }
            }
        }

        /// <summary>
        /// True while controls are being loaded from the folder, and reset in a finally block even
        /// if loading throws.
        /// </summary>
        public bool DuringFillItemToControls { get; private set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RuntimeBusinessLogic.Webbing.Pages.WebProjectFolder ProjectFolderToEdit { get; private set; }

        /// <summary>
        /// Does nothing unless the information object allows an update for this form's controller;
        /// otherwise the base refresh runs first, then each content control refreshes.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController) == true)
            {
                base.DoUpdateUI(information);

                this.pageContent.PerformUpdateUI(null);
                this.linksContent.PerformUpdateUI(null);
                this.fileContent.PerformUpdateUI(null);
                this.openGraphContent.PerformUpdateUI(null);
                this.extendedContent.PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Each content control's list filling is called through the MyUserControl type, after the
        /// base form's lists are filled.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            ((MyUserControl)this.pageContent).InitiallyFillLists();
            ((MyUserControl)this.linksContent).InitiallyFillLists();
            ((MyUserControl)this.fileContent).InitiallyFillLists();
            ((MyUserControl)this.openGraphContent).InitiallyFillLists();
            ((MyUserControl)this.extendedContent).InitiallyFillLists();

            {
                // The permissions tab is dropped if any one of three holds: the current user is
                // not an administrator, user management is disabled, or the license lacks the
                // UserGroups feature.
                if (MainHost.Instance.Project.SettingsGeneral.CurrentUser.IsAdministrator == false ||
                    MainHost.Instance.Project.SettingsGeneral.UserManagementDisabled == true ||
                    LicensingV16.LicenseManager.Instance.HasFeature(LicensingV16.FeatureTypes.UserGroups) == false)
                {
                    this.tabControl.TabPages.Remove(this.permissionsTabPage);
                }

                if (new ExtraMenuController(MainHost.Instance.Project).WantExtraMenu == false)
                {
                    this.tabControl.TabPages.Remove(this.extraMenuTabPage);
                }

                // The template selector gets a callback that removes the template tab; when it
                // calls back is decided inside the selector.
                this.templateFilesSelectControl.Initialize(
                    () =>
                    {
                        this.tabControl.TabPages.Remove(this.templateTabPage);
                    });
                // Reads ProjectFolderToEdit here, so SetElementToEdit must run before Load for the
                // permissions editor to see the folder.
                this.permissionsEditControl.ElementToEdit = this.ProjectFolderToEdit;
            }
        }

        protected override async Task FillItemToControls()
        {
            this.DuringFillItemToControls = true;
            try
            {
                await base.FillItemToControls();

                ((MyUserControl)this.pageContent).FillItemToControls();
                ((MyUserControl)this.linksContent).FillItemToControls();
                ((MyUserControl)this.fileContent).FillItemToControls();
                ((MyUserControl)this.openGraphContent).FillItemToControls();
                ((MyUserControl)this.extendedContent).FillItemToControls();

                {
                    this.attributesEditControl.Initialize(this.ProjectFolderToEdit, false);
                    // With no folder set, the null-conditional passes null as the template to
                    // select.
                    this.templateFilesSelectControl.SelectByTemplate(this.ProjectFolderToEdit?.TemplateFile);
                }
            }
            finally
            {
                this.DuringFillItemToControls = false;
            }

            // Placed after the finally block, so the flag stays false if any fill step threw.
            this._everFilledItemToControl = true;
        }

        protected override async Task FillControlsToItem()
        {
            // Guards against writing back before the controls ever held the folder's values, for
            // example when OK is pressed after a failed load.
            if (this._everFilledItemToControl == false)
            {
                return;
            }

            await base.FillControlsToItem();

            ((MyUserControl)this.pageContent).FillControlsToItem();
            ((MyUserControl)this.linksContent).FillControlsToItem();
            ((MyUserControl)this.fileContent).FillControlsToItem();
            ((MyUserControl)this.openGraphContent).FillControlsToItem();
            ((MyUserControl)this.extendedContent).FillControlsToItem();

            {
                // The selected template is only stored when a folder exists, but the caches below
                // are cleared in either case.
                if (this.ProjectFolderToEdit != null)
                {
                    this.ProjectFolderToEdit.TemplateFile = this.templateFilesSelectControl.GetSelectedTemplate();
                }

                // Both the project cache and the shop context cache are cleared after every
                // write-back, so later reads do not see stale folder data.
                MainHost.Instance.Project.ClearInMemoryCache();
                MainHost.Instance.ShopContext.InMemCache.Clear();
            }
        }

        /// <summary>
        /// Must be called before the form loads, because Load, InitiallyFillLists and
        /// FillItemToControls all read ProjectFolderToEdit.
        /// </summary>
        public void SetElementToEdit(RuntimeBusinessLogic.Webbing.Pages.WebProjectFolder value)
        {
            this.ProjectFolderToEdit = value;
            this.pageContent.SetElementToEdit(value);
            this.linksContent.SetElementToEdit(value);
            this.fileContent.SetElementToEdit(value);
            this.openGraphContent.SetElementToEdit(value);
            this.extendedContent.SetElementToEdit(value);
        }

        /// <summary>
        /// The order matters: lists are filled before data is copied into controls, and navigation
        /// binding happens only after tabs may have been removed, so the side list reflects the
        /// final set of pages.
        /// </summary>
        private async void ProjectFolderEditForm_Load(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode == false)
            {
                this.CenterToParent();

                await this.InitiallyFillLists();
                await this.FillItemToControls();

                this.ConnectTabControlInitializingEvents(this.tabControl);
                this.projectFolderConfigurationTabPageSelectorControl.EffectiveListBox?.BindToTabControl(this.tabControl);

                this.PerformUpdateUI(null);

                // The property pattern matches only a non-null folder whose IsEmpty is true; such
                // a folder opens on the project folder settings tab.
                if (this.ProjectFolderToEdit is { IsEmpty: true })
                {
                    this.tabControl.SelectedTabPage = this.pageSettingsTabPage;
                }

                this.fileContent.NotifyLoad();
                this.openGraphContent.NotifyLoad();
                this.pageContent.NotifyLoad();
                this.linksContent.NotifyLoad();
            }
        }

        private void ProjectFolderEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void ProjectFolderEditForm_InitializeTabPage(object sender, InitializeTabPageEventArgs initializeTabPageEventArgs)
        {
        }

        /// <summary>
        /// Tab pages whose Tag converts to a nonzero integer are kept out of the navigation list;
        /// the template and permissions pages carry Tag "1", so they are excluded.
        /// </summary>
        private void ProjectFolderEditForm_WantPutTabPageToNavigationListView(
            object sender,
            ExtendedControls.Core.Skinning.CustomListBox.ArrowImage.WantPutTabPageToNavigationListViewEventArgs e)
        {
            if (ConvertHelper.ToInt32(e.TabPage.Tag) != 0)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// WinForms sets the form's DialogResult from the button before Click runs. Resetting it to
        /// None keeps the dialog open while the save check is awaited. On success the saved value,
        /// OK, is restored and the form closes. On a ValidationException it stays None and the
        /// exception is rethrown.
        /// </summary>
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            var before = this.DialogResult;
            this.DialogResult = DialogResult.None;
            try
            {
                await this.checkCanDoSave();
                this.DialogResult = before;
            }
            catch (RuntimeBase.App.ValidationException)
            {
                this.DialogResult = DialogResult.None;
                throw;
            }
        }

        /// <summary>
        /// Writes the controls back to the folder, then validates it. Validation runs even when the
        /// write-back was skipped because the controls were never filled.
        /// </summary>
        private async Task checkCanDoSave()
        {
            await this.FillControlsToItem();
            this.ProjectFolderToEdit?.Validate(true);
        }

        /// <summary>
        /// Only the page settings content control is told that the form has been shown.
        /// </summary>
        private void PageEditForm_Shown(object sender, EventArgs e)
        {
            this.pageContent.NotifyShown();
        }

        /// <summary>
        /// Returns the name as currently typed in the page settings control, which may differ from
        /// the folder's stored name before OK.
        /// </summary>
        public string GetNameTextBoxText()
        {
            return this.pageContent.GetNameTextBoxText();
        }

        /// <summary>
        /// Forwards a name to the extended settings control so it can refill its object ID prefix
        /// choices.
        /// </summary>
        public void NotifyRefillObjectIDPrefixComboBox(string name)
        {
            this.extendedContent.NotifyRefillObjectIDPrefixComboBox(name);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The side list is docked left at 165 pixels and the tab control fills
        /// the rest. The tab order here is the navigation order. The OK and Cancel buttons sit in
        /// columns 1 and 2 of the footer table, whose relative first column pushes them to the
        /// right edge. OK and Cancel are also the form's Accept and Cancel buttons, so Enter and
        /// Escape trigger them.
        /// </summary>
        private void InitializeComponent()
        {
            this.projectFolderConfigurationTabPageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
            this.tabControl = new MyHelperXtraTabControl();
            this.pageSettingsTabPage = new MyHelperXtraTabPage();
            this.groupControl1 = new MyGroupControlForArrowDialogs();
            this.pageContent = new ProjectFolderPageContentControl();
            this.extraMenuTabPage = new MyHelperXtraTabPage();
            this.linksGroupControl = new MyGroupControlForArrowDialogs();
            this.linksContent = new ProjectFolderExtraMenuContentControl();
            this.fileSettingsTabPage = new MyHelperXtraTabPage();
            this.groupControl2 = new MyGroupControlForArrowDialogs();
            this.fileContent = new ProjectFolderFileContentControl();
            this.openGraphTabPage = new MyHelperXtraTabPage();
            this.openGraphGroupBox = new MyGroupControlForArrowDialogs();
            this.openGraphContent = new ProjectFolderEditOpenGraphContentControl();
            this.attributesTabPage = new MyHelperXtraTabPage();
            this.groupControl7 = new MyGroupControlForArrowDialogs();
            this.attributesEditControl = new AttributesEditUserControl();
            this.extendedTabPage = new MyHelperXtraTabPage();
            this.groupControl3 = new MyGroupControlForArrowDialogs();
            this.extendedContent = new ProjectFolderExtendedContentControl();
            this.templateTabPage = new MyHelperXtraTabPage();
            this.groupControl4 = new MyGroupControlForArrowDialogs();
            this.templateFilesSelectControl = new PageTemplateFilesSelectControl();
            this.permissionsTabPage = new MyHelperXtraTabPage();
            this.groupControl5 = new MyGroupControlForArrowDialogs();
            this.permissionsEditControl = new PagePermissionsEditUserControl();
            this.buttonCancel = new MySimpleButton();
            this.buttonOK = new MySimpleButton();
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            ((ISupportInitialize)this.projectFolderConfigurationTabPageSelectorControl).BeginInit();
            ((ISupportInitialize)this.tabControl).BeginInit();
            this.tabControl.SuspendLayout();
            this.pageSettingsTabPage.SuspendLayout();
            ((ISupportInitialize)this.groupControl1).BeginInit();
            this.groupControl1.SuspendLayout();
            this.extraMenuTabPage.SuspendLayout();
            ((ISupportInitialize)this.linksGroupControl).BeginInit();
            this.linksGroupControl.SuspendLayout();
            this.fileSettingsTabPage.SuspendLayout();
            ((ISupportInitialize)this.groupControl2).BeginInit();
            this.groupControl2.SuspendLayout();
            this.openGraphTabPage.SuspendLayout();
            ((ISupportInitialize)this.openGraphGroupBox).BeginInit();
            this.openGraphGroupBox.SuspendLayout();
            this.attributesTabPage.SuspendLayout();
            ((ISupportInitialize)this.groupControl7).BeginInit();
            this.groupControl7.SuspendLayout();
            this.extendedTabPage.SuspendLayout();
            ((ISupportInitialize)this.groupControl3).BeginInit();
            this.groupControl3.SuspendLayout();
            this.templateTabPage.SuspendLayout();
            ((ISupportInitialize)this.groupControl4).BeginInit();
            this.groupControl4.SuspendLayout();
            this.permissionsTabPage.SuspendLayout();
            ((ISupportInitialize)this.groupControl5).BeginInit();
            this.groupControl5.SuspendLayout();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)this.tablePanel1).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectFolderConfigurationTabPageSelectorControl
            // 
            this.projectFolderConfigurationTabPageSelectorControl.Dock = DockStyle.Left;
            this.projectFolderConfigurationTabPageSelectorControl.Location = new Point(0, 1);
            this.projectFolderConfigurationTabPageSelectorControl.Margin = new System.Windows.Forms.Padding(3, 3, 3, 9);
            this.projectFolderConfigurationTabPageSelectorControl.Name = "projectFolderConfigurationTabPageSelectorControl";
            this.projectFolderConfigurationTabPageSelectorControl.Size = new Size(165, 423);
            this.projectFolderConfigurationTabPageSelectorControl.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(165, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.pageSettingsTabPage;
            this.tabControl.Size = new Size(452, 423);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(
                new DevExpress.XtraTab.XtraTabPage[]
                {
                    this.pageSettingsTabPage,
                    this.extraMenuTabPage,
                    this.fileSettingsTabPage,
                    this.openGraphTabPage,
                    this.attributesTabPage,
                    this.extendedTabPage,
                    this.templateTabPage,
                    this.permissionsTabPage
                });
            this.tabControl.SelectedPageChanged += this.tabControl_SelectedPageChanged;
            // 
            // pageSettingsTabPage
            // 
            this.pageSettingsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.pageSettingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.pageSettingsTabPage.Controls.Add(this.groupControl1);
            this.pageSettingsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.pageSettingsTabPage.Name = "pageSettingsTabPage";
            this.pageSettingsTabPage.Size = new Size(450, 398);
            this.pageSettingsTabPage.Text = "Projektordner";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.pageContent);
            this.groupControl1.Dock = DockStyle.Fill;
            this.groupControl1.Location = new Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(450, 398);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Projektordner";
            // 
            // pageContent
            // 
            this.pageContent.Appearance.BackColor = Color.Transparent;
            this.pageContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.pageContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.pageContent.Appearance.Options.UseBackColor = true;
            this.pageContent.Appearance.Options.UseFont = true;
            this.pageContent.Appearance.Options.UseForeColor = true;
            this.pageContent.AutoScrollPositionX = 0;
            this.pageContent.AutoScrollPositionY = 0;
            this.pageContent.AutoSize = true;
            this.pageContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pageContent.Dock = DockStyle.Fill;
            this.pageContent.Location = new Point(40, 40);
            this.pageContent.Margin = new System.Windows.Forms.Padding(0);
            this.pageContent.Name = "pageContent";
            this.pageContent.Size = new Size(369, 317);
            this.pageContent.TabIndex = 7;
            // 
            // extraMenuTabPage
            // 
            this.extraMenuTabPage.Controls.Add(this.linksGroupControl);
            this.extraMenuTabPage.Name = "extraMenuTabPage";
            this.extraMenuTabPage.Size = new Size(450, 398);
            this.extraMenuTabPage.Text = "Links";
            // 
            // linksGroupControl
            // 
            this.linksGroupControl.Controls.Add(this.linksContent);
            this.linksGroupControl.Dock = DockStyle.Fill;
            this.linksGroupControl.Location = new Point(0, 0);
            this.linksGroupControl.Name = "linksGroupControl";
            this.linksGroupControl.Size = new Size(450, 398);
            this.linksGroupControl.TabIndex = 0;
            this.linksGroupControl.Text = "Links";
            // 
            // linksContent
            // 
            this.linksContent.Appearance.BackColor = Color.Transparent;
            this.linksContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.linksContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.linksContent.Appearance.Options.UseBackColor = true;
            this.linksContent.Appearance.Options.UseFont = true;
            this.linksContent.Appearance.Options.UseForeColor = true;
            this.linksContent.AutoScrollPositionX = 0;
            this.linksContent.AutoScrollPositionY = 0;
            this.linksContent.AutoSize = true;
            this.linksContent.Dock = DockStyle.Fill;
            this.linksContent.Location = new Point(40, 40);
            this.linksContent.Margin = new System.Windows.Forms.Padding(0);
            this.linksContent.Name = "linksContent";
            this.linksContent.Size = new Size(369, 317);
            this.linksContent.TabIndex = 0;
            // 
            // fileSettingsTabPage
            // 
            this.fileSettingsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.fileSettingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.fileSettingsTabPage.Controls.Add(this.groupControl2);
            this.fileSettingsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.fileSettingsTabPage.Name = "fileSettingsTabPage";
            this.fileSettingsTabPage.Size = new Size(450, 398);
            this.fileSettingsTabPage.Text = "Datei-Einstellungen";
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.fileContent);
            this.groupControl2.Dock = DockStyle.Fill;
            this.groupControl2.Location = new Point(0, 0);
            this.groupControl2.Name = "groupControl2";
            this.groupControl2.Size = new Size(450, 398);
            this.groupControl2.TabIndex = 0;
            this.groupControl2.Text = "Datei";
            // 
            // fileContent
            // 
            this.fileContent.Appearance.BackColor = Color.Transparent;
            this.fileContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.fileContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.fileContent.Appearance.Options.UseBackColor = true;
            this.fileContent.Appearance.Options.UseFont = true;
            this.fileContent.Appearance.Options.UseForeColor = true;
            this.fileContent.AutoScrollPositionX = 0;
            this.fileContent.AutoScrollPositionY = 0;
            this.fileContent.AutoSize = true;
            this.fileContent.Dock = DockStyle.Fill;
            this.fileContent.Location = new Point(40, 40);
            this.fileContent.Margin = new System.Windows.Forms.Padding(0);
            this.fileContent.Name = "fileContent";
            this.fileContent.Size = new Size(369, 317);
            this.fileContent.TabIndex = 11;
            // 
            // openGraphTabPage
            // 
            this.openGraphTabPage.Controls.Add(this.openGraphGroupBox);
            this.openGraphTabPage.Name = "openGraphTabPage";
            this.openGraphTabPage.Size = new Size(450, 398);
            this.openGraphTabPage.Text = "Open Graph";
            // 
            // openGraphGroupBox
            // 
            this.openGraphGroupBox.Controls.Add(this.openGraphContent);
            this.openGraphGroupBox.Dock = DockStyle.Fill;
            this.openGraphGroupBox.Location = new Point(0, 0);
            this.openGraphGroupBox.Name = "openGraphGroupBox";
            this.openGraphGroupBox.Size = new Size(450, 398);
            this.openGraphGroupBox.TabIndex = 1;
            this.openGraphGroupBox.Text = "Open Graph";
            // 
            // openGraphContent
            // 
            this.openGraphContent.Appearance.BackColor = Color.Transparent;
            this.openGraphContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.openGraphContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.openGraphContent.Appearance.Options.UseBackColor = true;
            this.openGraphContent.Appearance.Options.UseFont = true;
            this.openGraphContent.Appearance.Options.UseForeColor = true;
            this.openGraphContent.AutoScrollPositionX = 0;
            this.openGraphContent.AutoScrollPositionY = 0;
            this.openGraphContent.AutoSize = true;
            this.openGraphContent.Dock = DockStyle.Fill;
            this.openGraphContent.Location = new Point(40, 40);
            this.openGraphContent.Margin = new System.Windows.Forms.Padding(0);
            this.openGraphContent.Name = "openGraphContent";
            this.openGraphContent.Size = new Size(369, 317);
            this.openGraphContent.TabIndex = 0;
            // 
            // attributesTabPage
            // 
            this.attributesTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.attributesTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.attributesTabPage.Controls.Add(this.groupControl7);
            this.attributesTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.attributesTabPage.Name = "attributesTabPage";
            this.attributesTabPage.Size = new Size(450, 398);
            this.attributesTabPage.Text = "Attribute";
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.attributesEditControl);
            this.groupControl7.Dock = DockStyle.Fill;
            this.groupControl7.Location = new Point(0, 0);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new Size(450, 398);
            this.groupControl7.TabIndex = 0;
            this.groupControl7.Text = "Attribute";
            // 
            // attributesEditControl
            // 
            this.attributesEditControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.attributesEditControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.attributesEditControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.attributesEditControl.Appearance.Options.UseBackColor = true;
            this.attributesEditControl.Appearance.Options.UseFont = true;
            this.attributesEditControl.Appearance.Options.UseForeColor = true;
            this.attributesEditControl.AutoScrollPositionX = 0;
            this.attributesEditControl.AutoScrollPositionY = 0;
            this.attributesEditControl.Dock = DockStyle.Fill;
            this.attributesEditControl.Location = new Point(40, 40);
            this.attributesEditControl.Margin = new System.Windows.Forms.Padding(0);
            this.attributesEditControl.Name = "attributesEditControl";
            this.attributesEditControl.Size = new Size(369, 317);
            this.attributesEditControl.TabIndex = 0;
            // 
            // extendedTabPage
            // 
            this.extendedTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.extendedTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.extendedTabPage.Controls.Add(this.groupControl3);
            this.extendedTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.extendedTabPage.Name = "extendedTabPage";
            this.extendedTabPage.Size = new Size(450, 398);
            this.extendedTabPage.Tag = "";
            this.extendedTabPage.Text = "Erweitert";
            // 
            // groupControl3
            // 
            this.groupControl3.Controls.Add(this.extendedContent);
            this.groupControl3.Dock = DockStyle.Fill;
            this.groupControl3.Location = new Point(0, 0);
            this.groupControl3.Name = "groupControl3";
            this.groupControl3.Size = new Size(450, 398);
            this.groupControl3.TabIndex = 0;
            this.groupControl3.Text = "Erweitert";
            // 
            // extendedContent
            // 
            this.extendedContent.Appearance.BackColor = Color.Transparent;
            this.extendedContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.extendedContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.extendedContent.Appearance.Options.UseBackColor = true;
            this.extendedContent.Appearance.Options.UseFont = true;
            this.extendedContent.Appearance.Options.UseForeColor = true;
            this.extendedContent.AutoScrollPositionX = 0;
            this.extendedContent.AutoScrollPositionY = 0;
            this.extendedContent.AutoSize = true;
            this.extendedContent.Dock = DockStyle.Fill;
            this.extendedContent.Location = new Point(40, 40);
            this.extendedContent.Margin = new System.Windows.Forms.Padding(0);
            this.extendedContent.Name = "extendedContent";
            this.extendedContent.Size = new Size(369, 317);
            this.extendedContent.TabIndex = 2;
            // 
            // templateTabPage
            // 
            this.templateTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.templateTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.templateTabPage.Controls.Add(this.groupControl4);
            this.templateTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.templateTabPage.Name = "templateTabPage";
            this.templateTabPage.Size = new Size(450, 398);
            this.templateTabPage.Tag = "1";
            this.templateTabPage.Text = "Vorlage";
            // 
            // groupControl4
            // 
            this.groupControl4.Controls.Add(this.templateFilesSelectControl);
            this.groupControl4.Dock = DockStyle.Fill;
            this.groupControl4.Location = new Point(0, 0);
            this.groupControl4.Name = "groupControl4";
            this.groupControl4.Size = new Size(450, 398);
            this.groupControl4.TabIndex = 0;
            this.groupControl4.Text = "Vorlage";
            // 
            // templateFilesSelectControl
            // 
            this.templateFilesSelectControl.Dock = DockStyle.Fill;
            this.templateFilesSelectControl.Location = new Point(40, 40);
            this.templateFilesSelectControl.Name = "templateFilesSelectControl";
            this.templateFilesSelectControl.SelectedIndex = -1;
            this.templateFilesSelectControl.Size = new Size(369, 317);
            this.templateFilesSelectControl.TabIndex = 12;
            // 
            // permissionsTabPage
            // 
            this.permissionsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.permissionsTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.permissionsTabPage.Controls.Add(this.groupControl5);
            this.permissionsTabPage.Margin = new System.Windows.Forms.Padding(0);
            this.permissionsTabPage.Name = "permissionsTabPage";
            this.permissionsTabPage.Size = new Size(450, 398);
            this.permissionsTabPage.Tag = "1";
            this.permissionsTabPage.Text = "Berechtigungen";
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.permissionsEditControl);
            this.groupControl5.Dock = DockStyle.Fill;
            this.groupControl5.Location = new Point(0, 0);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new Size(450, 398);
            this.groupControl5.TabIndex = 0;
            this.groupControl5.Text = "Berechtigungen";
            // 
            // permissionsEditControl
            // 
            this.permissionsEditControl.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.permissionsEditControl.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.permissionsEditControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.permissionsEditControl.Appearance.Options.UseBackColor = true;
            this.permissionsEditControl.Appearance.Options.UseFont = true;
            this.permissionsEditControl.Appearance.Options.UseForeColor = true;
            this.permissionsEditControl.AutoScrollPositionX = 0;
            this.permissionsEditControl.AutoScrollPositionY = 0;
            this.permissionsEditControl.Dock = DockStyle.Fill;
            this.permissionsEditControl.Location = new Point(40, 40);
            this.permissionsEditControl.Margin = new System.Windows.Forms.Padding(0);
            this.permissionsEditControl.Name = "permissionsEditControl";
            this.permissionsEditControl.Size = new Size(369, 317);
            this.permissionsEditControl.TabIndex = 0;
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
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(494, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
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
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new Point(0, 0);
            this.buttonOK.InternalImageOffset = new Point(0, 0);
            this.buttonOK.Location = new Point(396, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += this.buttonOK_Click;
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formBottomPanel1.Location = new Point(0, 424);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(617, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(
                new TablePanelColumn[]
                {
                    new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                    new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                    new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
                });
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(
                new TablePanelRow[]
                {
                    new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                    new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
                });
            this.tablePanel1.Size = new Size(587, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(617, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // ProjectFolderEditForm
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
            this.ClientSize = new Size(617, 468);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.projectFolderConfigurationTabPageSelectorControl);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProjectFolderEditForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Projektordner";
            this.InitializeTabPage += this.ProjectFolderEditForm_InitializeTabPage;
            this.FormClosing += this.ProjectFolderEditForm_FormClosing;
            this.Load += this.ProjectFolderEditForm_Load;
            this.Shown += this.PageEditForm_Shown;
            ((ISupportInitialize)this.projectFolderConfigurationTabPageSelectorControl).EndInit();
            ((ISupportInitialize)this.tabControl).EndInit();
            this.tabControl.ResumeLayout(false);
            this.pageSettingsTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.groupControl1).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.extraMenuTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.linksGroupControl).EndInit();
            this.linksGroupControl.ResumeLayout(false);
            this.linksGroupControl.PerformLayout();
            this.fileSettingsTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.groupControl2).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            this.openGraphTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.openGraphGroupBox).EndInit();
            this.openGraphGroupBox.ResumeLayout(false);
            this.openGraphGroupBox.PerformLayout();
            this.attributesTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.groupControl7).EndInit();
            this.groupControl7.ResumeLayout(false);
            this.extendedTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.groupControl3).EndInit();
            this.groupControl3.ResumeLayout(false);
            this.groupControl3.PerformLayout();
            this.templateTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.groupControl4).EndInit();
            this.groupControl4.ResumeLayout(false);
            this.permissionsTabPage.ResumeLayout(false);
            ((ISupportInitialize)this.groupControl5).EndInit();
            this.groupControl5.ResumeLayout(false);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)this.tablePanel1).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
