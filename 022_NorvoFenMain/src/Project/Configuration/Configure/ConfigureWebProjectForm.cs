/*
 * Runs a settings dialog for a web project in which seven content controls, one per tab page, are
 * driven together by the form. The constructor links each control's NeedUpdateUI to a form-wide
 * refresh and hands each control this form. Load restores the saved window state, fills the lists,
 * copies the project item into the controls and binds the side list box to the tab control. OK
 * copies the controls back to the item and stores three settings groups. Controls can raise the
 * rebuild flags through the two internal mark methods, but only after Load has finished.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.LicensingV16;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using LicenseManager = NorvoFen.LicensingV16.LicenseManager;

namespace NorvoFen.Main.Project.Configuration.Configure
{
    /// <summary>
    /// Konfigurationsdialog
    /// </summary>
    public class ConfigureWebProjectForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Set to true only near the end of Load, after the controls were filled; until then both
        /// mark methods ignore their calls, so anything raised while the item is copied into the
        /// controls sets no flag.
        /// </summary>
        private bool _wasInitialized;

        private IContainer components;
        private MyArrowImageListBoxWithPaddingControl projectConfigurationTabPageSelectorControl;
        private MyHelperXtraTabControl tabControl;
        private MyHelperXtraTabPage nameTabPage;
        private MyHelperXtraTabPage extraMenuTabPage;
        private MyGroupControlForArrowDialogs groupControl1;
        private MyGroupControlForArrowDialogs groupControl5;
        private MyHelperXtraTabPage seoTabPage;
        private MyGroupControlForArrowDialogs groupControl7;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private FormBottomPanel formBottomPanel1;
        private MyHelperXtraTabPage cssTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs1;
        private MyHelperXtraTabPage serverTabPage;
        private MyGroupControlForArrowDialogs myGroupControlForArrowDialogs2;
        private FormTopHorizontalLine formTopHorizontalLine;
        private ConfigureWebProjectNameContentControl nameContent;
        private ConfigureWebProjectExtraMenuContentControl extraMenuContent;
        private ConfigureWebProjectSeoContentControl seoContent;
        private ConfigureWebProjectCssContentControl cssContent;
        private ConfigureWebProjectServerContentControl serverContent;
        private MyHelperXtraTabPage openGraphTabPage;
        private MyGroupControlForArrowDialogs openGraphGroupControl;
        private ConfigureWebProjectOpenGraphContentControl openGraphContent;
        private MyHelperXtraTabPage iconsTabPage;
        private MyGroupControlForArrowDialogs iconsGroupControl;
        private ConfigureWebProjectFaviconsEtAlContentControl faviconsEtAlContent;
        private MyFooterTablePanel tablePanel1;

        #region Constructor

        public ConfigureWebProjectForm()
        {
            InitializeComponent();

            // The designer also constructs the form; skipping here avoids wiring events, checking
            // the license and initializing content controls at design time.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            // A refresh request from any one control runs DoUpdateUI, which refreshes all seven
            // controls, not just the one that asked.
            cssContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
            extraMenuContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
            nameContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
            seoContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
            openGraphContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
            faviconsEtAlContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };
            serverContent.NeedUpdateUI += (sender, args) => { PerformUpdateUI(null); };

            // Only the tab page is removed; seoContent is still initialized, filled and written
            // back below, since none of those calls checks the license.
            if (!LicenseManager.Instance.HasFeature(FeatureTypes.SEOSupport))
            {
                tabControl.TabPages.Remove(seoTabPage);
            }

            cssContent.Initialize(this);
            extraMenuContent.Initialize(this);
            nameContent.Initialize(this);
            seoContent.Initialize(this);
            openGraphContent.Initialize(this);
            faviconsEtAlContent.Initialize(this);
            serverContent.Initialize(this);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Stays false unless markAsNeedRebuild runs after Load; nothing in this form resets it,
        /// and NeedsRebuildReason holds the reason of the latest such call.
        /// </summary>
        public bool NeedsRebuild { get; private set; }

        public string NeedsRebuildReason { get; private set; }

        public bool NeedsSetProjectBuildStateModified { get; private set; }

        public string NeedsSetProjectBuildStateModifiedReason { get; private set; }

        /// <summary>
        /// Write-only from outside; it must be set before Load and Shown run, because both read it
        /// to open the CSS tab.
        /// </summary>
        public bool JumpDirectlyCssStyles { private get; set; }

        #endregion

        #region Overrides

        /// <summary>
        /// The base lists are filled first, then each control's lists in the same fixed order used
        /// by the other passes.
        /// </summary>
        protected override async System.Threading.Tasks.Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            cssContent.InitiallyFillLists();
            extraMenuContent.InitiallyFillLists();
            nameContent.InitiallyFillLists();
            seoContent.InitiallyFillLists();
            openGraphContent.InitiallyFillLists();
            faviconsEtAlContent.InitiallyFillLists();
            serverContent.InitiallyFillLists();
        }

        /// <summary>
        /// Only the CSS control loads asynchronously and is awaited; the other six fill
        /// synchronously after it.
        /// </summary>
        protected override async System.Threading.Tasks.Task FillItemToControls()
        {
            await base.FillItemToControls();

            await cssContent.FillItemToControlsAsync();
            extraMenuContent.FillItemToControls();
            nameContent.FillItemToControls();
            seoContent.FillItemToControls();
            openGraphContent.FillItemToControls();
            faviconsEtAlContent.FillItemToControls();
            serverContent.FillItemToControls();
        }

        /// <summary>
        /// After all controls are written back, the project is checked for its search page; if that
        /// check adds one, a rebuild is marked with a fixed reason, which takes effect because OK
        /// is only reachable after Load set _wasInitialized.
        /// </summary>
        protected override async System.Threading.Tasks.Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            await cssContent.FillControlsToItemAsync();
            extraMenuContent.FillControlsToItem();
            nameContent.FillControlsToItem();
            seoContent.FillControlsToItem();
            openGraphContent.FillControlsToItem();
            faviconsEtAlContent.FillControlsToItem();
            serverContent.FillControlsToItem();

            var searchPageController = new SearchPageController(AppHost.MainHost.Instance.Project);
            if (searchPageController.CheckEnsureSearchPagePresent())
            {
                markAsNeedRebuild("Suchergebnisseite wurde automatisch ergänzt.");
            }
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // When the controller refuses an update, neither the base form nor any content control
            // is refreshed.
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            cssContent.PerformUpdateUI();
            extraMenuContent.PerformUpdateUI();
            nameContent.PerformUpdateUI();
            seoContent.PerformUpdateUI();
            openGraphContent.PerformUpdateUI();
            faviconsEtAlContent.PerformUpdateUI();
            serverContent.PerformUpdateUI();
        }

        /// <summary>
        /// The order matters: lists must exist before the item is copied into them, and
        /// _wasInitialized is set only after that copy so that it cannot mark a rebuild.
        /// CenterToParent runs after RestoreState, so the dialog is centered whatever position was
        /// restored.
        /// </summary>
        private async void ConfigureWebProjectForm_Load(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            WinFormsPersistanceHelper.RestoreState(AppHost.MainHost.Instance.ApplicationLifetimeStorage, this);

            CenterToParent();
            await InitiallyFillLists();
            await FillItemToControls();

            // If EffectiveListBox is null, no binding happens and the side list does not switch
            // tabs.
            projectConfigurationTabPageSelectorControl.EffectiveListBox?.BindToTabControl(tabControl);

            _wasInitialized = true;

            PerformUpdateUI();

            // When jumping to CSS, NotifyShown is also called from the Shown handler, so the CSS
            // control can be notified twice.
            if (JumpDirectlyCssStyles)
            {
                tabControl.SelectedTabPage = cssTabPage;
                cssContent.NotifyShown();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Events

        private void ConfigureWebProjectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Runs on every close, OK or Cancel, so size and layout are saved either way.
            WinFormsPersistanceHelper.SaveState(AppHost.MainHost.Instance.ApplicationLifetimeStorage, this);
        }

        private void tabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            // The OK button already set DialogResult to OK, which would close the modal dialog
            // once the handler yields at its first await. Resetting it to None keeps the dialog
            // open while the controls are written back, and restoring it afterwards lets it close.
            var before = DialogResult;
            DialogResult = System.Windows.Forms.DialogResult.None;
            await FillControlsToItem();
            DialogResult = before;

            AppHost.MainHost.Instance.Project.SettingsGeneral.Store();
            AppHost.MainHost.Instance.Project.SettingsOutput.Store();
            AppHost.MainHost.Instance.Project.SettingsLayout.Store();
        }

        /// <summary>
        /// Later calls overwrite the reason, so only the last reason survives; the flag is never
        /// cleared here.
        /// </summary>
        internal void markAsNeedRebuild(string reason)
        {
            if (_wasInitialized)
            {
                NeedsRebuild = true;
                NeedsRebuildReason = reason;
            }
        }

        /// <summary>
        /// Follows the same rule as markAsNeedRebuild: ignored before Load has finished, with the
        /// last reason kept.
        /// </summary>
        internal void markAsNeedsSetProjectBuildStateModified(string reason)
        {
            if (_wasInitialized)
            {
                NeedsSetProjectBuildStateModified = true;
                NeedsSetProjectBuildStateModifiedReason = reason;
            }
        }

        /// <summary>
        /// The delegate runs on the UI thread, and the 50 ms sleep blocks that thread before the
        /// CSS control is told it is shown. Load is async, so this handler may run before Load has
        /// reached its own NotifyShown call.
        /// </summary>
        private void ConfigureWebProjectForm_Shown(object sender, EventArgs e)
        {
            if (JumpDirectlyCssStyles)
            {
                this.InvokeOnUiThread(InvokeMode.Invoke, () =>
                {
                    System.Threading.Thread.Sleep(50);
                    cssContent.NotifyShown();
                });
            }
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Each of the seven tab pages holds a docked group control with one content control. The
        /// footer table puts OK in column 1 and Cancel in column 2. Load, Shown, FormClosing, the
        /// tab change and the OK click are wired here. Cancel has no click handler and closes the
        /// dialog only through its DialogResult and the form's CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.projectConfigurationTabPageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
            this.tabControl = new MyHelperXtraTabControl();
            this.nameTabPage = new MyHelperXtraTabPage();
            this.groupControl1 = new MyGroupControlForArrowDialogs();
            this.nameContent = new ConfigureWebProjectNameContentControl();
            this.extraMenuTabPage = new MyHelperXtraTabPage();
            this.groupControl5 = new MyGroupControlForArrowDialogs();
            this.extraMenuContent = new ConfigureWebProjectExtraMenuContentControl();
            this.cssTabPage = new MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs1 = new MyGroupControlForArrowDialogs();
            this.cssContent = new ConfigureWebProjectCssContentControl();
            this.seoTabPage = new MyHelperXtraTabPage();
            this.groupControl7 = new MyGroupControlForArrowDialogs();
            this.seoContent = new ConfigureWebProjectSeoContentControl();
            this.openGraphTabPage = new MyHelperXtraTabPage();
            this.openGraphGroupControl = new MyGroupControlForArrowDialogs();
            this.openGraphContent = new ConfigureWebProjectOpenGraphContentControl();
            this.iconsTabPage = new MyHelperXtraTabPage();
            this.iconsGroupControl = new MyGroupControlForArrowDialogs();
            this.faviconsEtAlContent = new ConfigureWebProjectFaviconsEtAlContentControl();
            this.serverTabPage = new MyHelperXtraTabPage();
            this.myGroupControlForArrowDialogs2 = new MyGroupControlForArrowDialogs();
            this.serverContent = new ConfigureWebProjectServerContentControl();
            this.buttonCancel = new MySimpleButton();
            this.buttonOK = new MySimpleButton();
            this.formBottomPanel1 = new FormBottomPanel();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.tablePanel1 = new MyFooterTablePanel();
            ((ISupportInitialize)(this.projectConfigurationTabPageSelectorControl)).BeginInit();
            ((ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.nameTabPage.SuspendLayout();
            ((ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.extraMenuTabPage.SuspendLayout();
            ((ISupportInitialize)(this.groupControl5)).BeginInit();
            this.groupControl5.SuspendLayout();
            this.cssTabPage.SuspendLayout();
            ((ISupportInitialize)(this.myGroupControlForArrowDialogs1)).BeginInit();
            this.myGroupControlForArrowDialogs1.SuspendLayout();
            this.seoTabPage.SuspendLayout();
            ((ISupportInitialize)(this.groupControl7)).BeginInit();
            this.groupControl7.SuspendLayout();
            this.openGraphTabPage.SuspendLayout();
            ((ISupportInitialize)(this.openGraphGroupControl)).BeginInit();
            this.openGraphGroupControl.SuspendLayout();
            this.iconsTabPage.SuspendLayout();
            ((ISupportInitialize)(this.iconsGroupControl)).BeginInit();
            this.iconsGroupControl.SuspendLayout();
            this.serverTabPage.SuspendLayout();
            ((ISupportInitialize)(this.myGroupControlForArrowDialogs2)).BeginInit();
            this.myGroupControlForArrowDialogs2.SuspendLayout();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // projectConfigurationTabPageSelectorControl
            // 
            this.projectConfigurationTabPageSelectorControl.Dock = DockStyle.Left;
            this.projectConfigurationTabPageSelectorControl.Location = new Point(0, 1);
            this.projectConfigurationTabPageSelectorControl.Margin = new Padding(3, 3, 3, 9);
            this.projectConfigurationTabPageSelectorControl.Name = "projectConfigurationTabPageSelectorControl";
            this.projectConfigurationTabPageSelectorControl.Size = new Size(139, 520);
            this.projectConfigurationTabPageSelectorControl.TabIndex = 0;
            // 
            // tabControl
            // 
            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.Location = new Point(139, 1);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.nameTabPage;
            this.tabControl.Size = new Size(566, 520);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new XtraTabPage[] {
                this.nameTabPage,
                this.extraMenuTabPage,
                this.cssTabPage,
                this.seoTabPage,
                this.openGraphTabPage,
                this.iconsTabPage,
                this.serverTabPage});
            this.tabControl.SelectedPageChanged += new TabPageChangedEventHandler(this.tabControl_SelectedPageChanged);
            // 
            // nameTabPage
            // 
            this.nameTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.nameTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.nameTabPage.Controls.Add(this.groupControl1);
            this.nameTabPage.Margin = new Padding(0);
            this.nameTabPage.Name = "nameTabPage";
            this.nameTabPage.Size = new Size(564, 495);
            this.nameTabPage.Text = "Elemente";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.nameContent);
            this.groupControl1.Dock = DockStyle.Fill;
            this.groupControl1.Location = new Point(0, 0);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new Size(564, 495);
            this.groupControl1.TabIndex = 0;
            this.groupControl1.Text = "Elemente";
            // 
            // nameContent
            // 
            this.nameContent.Appearance.BackColor = Color.Transparent;
            this.nameContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.nameContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.nameContent.Appearance.Options.UseBackColor = true;
            this.nameContent.Appearance.Options.UseFont = true;
            this.nameContent.Appearance.Options.UseForeColor = true;
            this.nameContent.AutoScrollPositionX = 0;
            this.nameContent.AutoScrollPositionY = 0;
            this.nameContent.Dock = DockStyle.Fill;
            this.nameContent.Location = new Point(40, 40);
            this.nameContent.Name = "nameContent";
            this.nameContent.Size = new Size(483, 414);
            this.nameContent.TabIndex = 95;
            // 
            // extraMenuTabPage
            // 
            this.extraMenuTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.extraMenuTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.extraMenuTabPage.Controls.Add(this.groupControl5);
            this.extraMenuTabPage.Margin = new Padding(0);
            this.extraMenuTabPage.Name = "extraMenuTabPage";
            this.extraMenuTabPage.Size = new Size(564, 495);
            this.extraMenuTabPage.Text = "Links";
            // 
            // groupControl5
            // 
            this.groupControl5.Controls.Add(this.extraMenuContent);
            this.groupControl5.Dock = DockStyle.Fill;
            this.groupControl5.Location = new Point(0, 0);
            this.groupControl5.Name = "groupControl5";
            this.groupControl5.Size = new Size(564, 495);
            this.groupControl5.TabIndex = 0;
            this.groupControl5.Text = "Links";
            // 
            // extraMenuContent
            // 
            this.extraMenuContent.Appearance.BackColor = Color.Transparent;
            this.extraMenuContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.extraMenuContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.extraMenuContent.Appearance.Options.UseBackColor = true;
            this.extraMenuContent.Appearance.Options.UseFont = true;
            this.extraMenuContent.Appearance.Options.UseForeColor = true;
            this.extraMenuContent.AutoScrollPositionX = 0;
            this.extraMenuContent.AutoScrollPositionY = 0;
            this.extraMenuContent.Dock = DockStyle.Fill;
            this.extraMenuContent.Location = new Point(40, 40);
            this.extraMenuContent.Name = "extraMenuContent";
            this.extraMenuContent.Size = new Size(483, 414);
            this.extraMenuContent.TabIndex = 14;
            // 
            // cssTabPage
            // 
            this.cssTabPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.cssTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.cssTabPage.Controls.Add(this.myGroupControlForArrowDialogs1);
            this.cssTabPage.Margin = new Padding(0);
            this.cssTabPage.Name = "cssTabPage";
            this.cssTabPage.Size = new Size(564, 495);
            this.cssTabPage.Text = "CSS";
            // 
            // myGroupControlForArrowDialogs1
            // 
            this.myGroupControlForArrowDialogs1.Controls.Add(this.cssContent);
            this.myGroupControlForArrowDialogs1.Dock = DockStyle.Fill;
            this.myGroupControlForArrowDialogs1.Location = new Point(0, 0);
            this.myGroupControlForArrowDialogs1.Name = "myGroupControlForArrowDialogs1";
            this.myGroupControlForArrowDialogs1.Size = new Size(564, 495);
            this.myGroupControlForArrowDialogs1.TabIndex = 0;
            this.myGroupControlForArrowDialogs1.Text = "CSS";
            // 
            // cssContent
            // 
            this.cssContent.Appearance.BackColor = Color.Transparent;
            this.cssContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.cssContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.cssContent.Appearance.Options.UseBackColor = true;
            this.cssContent.Appearance.Options.UseFont = true;
            this.cssContent.Appearance.Options.UseForeColor = true;
            this.cssContent.AutoScrollPositionX = 0;
            this.cssContent.AutoScrollPositionY = 0;
            this.cssContent.Dock = DockStyle.Fill;
            this.cssContent.Location = new Point(40, 40);
            this.cssContent.Name = "cssContent";
            this.cssContent.Size = new Size(483, 414);
            this.cssContent.TabIndex = 0;
            // 
            // seoTabPage
            // 
            this.seoTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
            this.seoTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.seoTabPage.Controls.Add(this.groupControl7);
            this.seoTabPage.Margin = new Padding(0);
            this.seoTabPage.Name = "seoTabPage";
            this.seoTabPage.Size = new Size(564, 495);
            this.seoTabPage.Text = "Google";
            // 
            // groupControl7
            // 
            this.groupControl7.Controls.Add(this.seoContent);
            this.groupControl7.Dock = DockStyle.Fill;
            this.groupControl7.Location = new Point(0, 0);
            this.groupControl7.Name = "groupControl7";
            this.groupControl7.Size = new Size(564, 495);
            this.groupControl7.TabIndex = 0;
            this.groupControl7.Text = "Google";
            // 
            // seoContent
            // 
            this.seoContent.Appearance.BackColor = Color.Transparent;
            this.seoContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.seoContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.seoContent.Appearance.Options.UseBackColor = true;
            this.seoContent.Appearance.Options.UseFont = true;
            this.seoContent.Appearance.Options.UseForeColor = true;
            this.seoContent.AutoScrollPositionX = 0;
            this.seoContent.AutoScrollPositionY = 0;
            this.seoContent.Dock = DockStyle.Fill;
            this.seoContent.Location = new Point(40, 40);
            this.seoContent.Name = "seoContent";
            this.seoContent.Size = new Size(483, 414);
            this.seoContent.TabIndex = 6;
            // 
            // openGraphTabPage
            // 
            this.openGraphTabPage.Controls.Add(this.openGraphGroupControl);
            this.openGraphTabPage.Name = "openGraphTabPage";
            this.openGraphTabPage.Size = new Size(564, 495);
            this.openGraphTabPage.Text = "Open Graph";
            // 
            // openGraphGroupControl
            // 
            this.openGraphGroupControl.Controls.Add(this.openGraphContent);
            this.openGraphGroupControl.Dock = DockStyle.Fill;
            this.openGraphGroupControl.Location = new Point(0, 0);
            this.openGraphGroupControl.Name = "openGraphGroupControl";
            this.openGraphGroupControl.Size = new Size(564, 495);
            this.openGraphGroupControl.TabIndex = 1;
            this.openGraphGroupControl.Text = "Open Graph";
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
            this.openGraphContent.Dock = DockStyle.Fill;
            this.openGraphContent.Location = new Point(40, 40);
            this.openGraphContent.Name = "openGraphContent";
            this.openGraphContent.Size = new Size(483, 414);
            this.openGraphContent.TabIndex = 0;
            // 
            // iconsTabPage
            // 
            this.iconsTabPage.Controls.Add(this.iconsGroupControl);
            this.iconsTabPage.Name = "iconsTabPage";
            this.iconsTabPage.Size = new Size(564, 495);
            this.iconsTabPage.Text = "Icons";
            // 
            // iconsGroupControl
            // 
            this.iconsGroupControl.Controls.Add(this.faviconsEtAlContent);
            this.iconsGroupControl.Dock = DockStyle.Fill;
            this.iconsGroupControl.Location = new Point(0, 0);
            this.iconsGroupControl.Name = "iconsGroupControl";
            this.iconsGroupControl.Size = new Size(564, 495);
            this.iconsGroupControl.TabIndex = 2;
            this.iconsGroupControl.Text = "Icons";
            // 
            // faviconsEtAlContent
            // 
            this.faviconsEtAlContent.Appearance.BackColor = Color.Transparent;
            this.faviconsEtAlContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.faviconsEtAlContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.faviconsEtAlContent.Appearance.Options.UseBackColor = true;
            this.faviconsEtAlContent.Appearance.Options.UseFont = true;
            this.faviconsEtAlContent.Appearance.Options.UseForeColor = true;
            this.faviconsEtAlContent.AutoScrollPositionX = 0;
            this.faviconsEtAlContent.AutoScrollPositionY = 0;
            this.faviconsEtAlContent.Dock = DockStyle.Fill;
            this.faviconsEtAlContent.Location = new Point(40, 40);
            this.faviconsEtAlContent.Name = "faviconsEtAlContent";
            this.faviconsEtAlContent.Size = new Size(483, 414);
            this.faviconsEtAlContent.TabIndex = 0;
            // 
            // serverTabPage
            // 
            this.serverTabPage.Appearance.PageClient.BackColor = Color.FromArgb(250, 250, 250);
            this.serverTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.serverTabPage.Controls.Add(this.myGroupControlForArrowDialogs2);
            this.serverTabPage.Margin = new Padding(0);
            this.serverTabPage.Name = "serverTabPage";
            this.serverTabPage.Size = new Size(564, 495);
            this.serverTabPage.Text = "Server";
            // 
            // myGroupControlForArrowDialogs2
            // 
            this.myGroupControlForArrowDialogs2.Controls.Add(this.serverContent);
            this.myGroupControlForArrowDialogs2.Dock = DockStyle.Fill;
            this.myGroupControlForArrowDialogs2.Location = new Point(0, 0);
            this.myGroupControlForArrowDialogs2.Name = "myGroupControlForArrowDialogs2";
            this.myGroupControlForArrowDialogs2.Size = new Size(564, 495);
            this.myGroupControlForArrowDialogs2.TabIndex = 1;
            this.myGroupControlForArrowDialogs2.Text = "Server";
            // 
            // serverContent
            // 
            this.serverContent.Appearance.BackColor = Color.Transparent;
            this.serverContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.serverContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.serverContent.Appearance.Options.UseBackColor = true;
            this.serverContent.Appearance.Options.UseFont = true;
            this.serverContent.Appearance.Options.UseForeColor = true;
            this.serverContent.AutoScrollPositionX = 0;
            this.serverContent.AutoScrollPositionY = 0;
            this.serverContent.Dock = DockStyle.Fill;
            this.serverContent.Location = new Point(40, 40);
            this.serverContent.Name = "serverContent";
            this.serverContent.Size = new Size(483, 414);
            this.serverContent.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(582, 0);
            this.buttonCancel.Margin = new Padding(0);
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
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new Point(0, 0);
            this.buttonOK.InternalImageOffset = new Point(0, 0);
            this.buttonOK.Location = new Point(484, 0);
            this.buttonOK.Margin = new Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formBottomPanel1.Location = new Point(0, 521);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(705, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(705, 1);
            this.formTopHorizontalLine.TabIndex = 3;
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
            this.tablePanel1.Size = new Size(675, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // ConfigureWebProjectForm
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
            this.ClientSize = new Size(705, 565);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.projectConfigurationTabPageSelectorControl);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(707, 597);
            this.Name = "ConfigureWebProjectForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Einstellungen";
            this.FormClosing += new FormClosingEventHandler(this.ConfigureWebProjectForm_FormClosing);
            this.Load += new EventHandler(this.ConfigureWebProjectForm_Load);
            this.Shown += new EventHandler(this.ConfigureWebProjectForm_Shown);
            ((ISupportInitialize)(this.projectConfigurationTabPageSelectorControl)).EndInit();
            ((ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.nameTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.extraMenuTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControl5)).EndInit();
            this.groupControl5.ResumeLayout(false);
            this.cssTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.myGroupControlForArrowDialogs1)).EndInit();
            this.myGroupControlForArrowDialogs1.ResumeLayout(false);
            this.seoTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.groupControl7)).EndInit();
            this.groupControl7.ResumeLayout(false);
            this.openGraphTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.openGraphGroupControl)).EndInit();
            this.openGraphGroupControl.ResumeLayout(false);
            this.iconsTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.iconsGroupControl)).EndInit();
            this.iconsGroupControl.ResumeLayout(false);
            this.serverTabPage.ResumeLayout(false);
            ((ISupportInitialize)(this.myGroupControlForArrowDialogs2)).EndInit();
            this.myGroupControlForArrowDialogs2.ResumeLayout(false);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
