/*
 * Runs the modal layout designer dialog over a duplicate of a web project. A caller first calls
 * Initialize with the project, layout and variant, then shows the form. Load builds a temporary
 * editing context and a set of controllers, and stores all of them in the shared Information
 * object; each controller is initialized first and then told the form has loaded. OK, Cancel and
 * editor changes are routed through StateMachineControllerHelper. Closing waits for background
 * work, shuts down the preview, clears temporary fonts and may save the window state. Afterwards
 * the caller reads GetNewLayout or GetNewVariant, which only work when the result is OK, and calls
 * CleanupTemporaryFiles.
 */
#region Using Directives

using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Newtonsoft.Json;
using Zeta.VoyagerLibrary.Core.Json;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomProgressBar.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.VariantSelectionBase;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ColorSelection.Environment;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Flavors;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormPreviewBrowser;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;
using NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Progress;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Form
{
    /// <summary>
    /// Load reads WebProject.SettingsDynamic, so Initialize must have set a project before the form
    /// is shown; otherwise Load throws and the form closes itself.
    /// </summary>
    public class LayoutDesignerMainForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// The single context object shared by every controller created in Load; controllers reach
        /// the form's GUI, the editing context and each other through it.
        /// </summary>
        internal LayoutEditorInformation Information { get; } = new LayoutEditorInformation();

        private LayoutConfigurationInformation _configurationInformation;
        private ColorSchemeEnvironmentSwitcher _colorSchemeEnvironmentSwitcher;
        private bool _initiallyExpandLayoutSelection;
        /// <summary>
        /// Set only after FormClosing has passed the ask-cancel check; controllers read it through
        /// the Information.IsClosing delegate, which returns the current value each time it is
        /// called.
        /// </summary>
        private bool _isClosing;
        private NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout _originalLayout;
        private LayoutVariant _originalVariant;
        /// <summary>
        /// Set when Load throws, so FormClosing skips the shutdown block whose controllers and
        /// switcher may never have been created.
        /// </summary>
        private bool _isErrorDuringLoad;
        /// <summary>
        /// Assigned only outside design mode, so it stays null in the designer.
        /// </summary>
        private readonly PreviewBrowserInstanceInformation _previewBrowserInfo;

        public LayoutDesignerMainForm()
        {
            InitializeComponent();

            // Runtime wiring (skin colour, preview browser, F12 binding) is skipped when
            // DesignModeHelper reports design mode.
            if (DesignModeHelper.IsDesignMode == false)
            {
                this.AcceptButton = this.buttonOK;
                this.CancelButton = this.buttonCancel;

                this.verticalLineColoredUserControl1.LineColor = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.MainFormSeparatorColor;
                _previewBrowserInfo = PreviewBrowserHelper.CreateAndBind(this, this.browserContainer);
                PreviewBrowserHelper.BindDevToolsF12(this);
                // Lets the form receive key presses before the focused child control does.
                this.KeyPreview = true;

                this.disableFirstTimeControls();
            }
        }

        [JsonIgnore]
        public WebProject WebProject { get; private set; }

        [JsonIgnore]
        private WebProject WebProjectOriginal { get; set; }

        public void Initialize(LayoutDesignerMainFormInformation mainFormInformation, LayoutConfigurationInformation configurationInformation)
        {
            var webProject = mainFormInformation?.WebProject;
            var layout = mainFormInformation?.Layout;
            var variant = mainFormInformation?.Variant;
            var initiallyExpandLayoutSelection = mainFormInformation?.InitiallyExpandLayoutSelection ?? false;

            // Editing happens on a duplicate, while WebProjectOriginal keeps the caller's
            // instance; Load passes both on to Information. A null project leaves both null.
            this.WebProject = webProject?.SimpleDuplicate();
            this.WebProjectOriginal = webProject;
            this._initiallyExpandLayoutSelection = initiallyExpandLayoutSelection;
            // A null configuration is replaced by a default one, so Load never puts null into
            // GuiInfo.
            this._configurationInformation = configurationInformation ?? new LayoutConfigurationInformation();

            if (layout == null)
            {
                // The fallback layout is taken from the duplicated project, not from the caller's
                // original.
                layout = LayoutController.GetDefaultLayout(this.WebProject);
            }

            this._originalLayout = layout;
            this._originalVariant = variant;
        }

        /// <summary>
        /// Throws unless the dialog ended with OK. Otherwise returns the working copy held by the
        /// editing context, or null if Load never created a context.
        /// </summary>
        public NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout GetNewLayout()
        {
            if (DialogResult != DialogResult.OK)
            {
                throw new NotSupportedException("Not supported to read the layout when the layout select dialog was canceled.");
            }

            return this.Information.EditingContext?.WorkingCopyOfLayout?.Value;
        }

        public LayoutVariant GetNewVariant()
        {
            if (DialogResult != DialogResult.OK)
            {
                throw new NotSupportedException("Not supported to read the layout when the layout select dialog was canceled.");
            }

            return this.Information.EditingContext?.WorkingCopyOfVariant?.Value;
        }

        /// <summary>
        /// Destroys the temporary editing context created in Load; it does nothing when Load never
        /// got that far. Closing the form does not call it.
        /// </summary>
        public void CleanupTemporaryFiles()
        {
            this.Information.EditingContext?.Destroy();
        }

        private void DesignerMainForm_Load(object sender, EventArgs e)
        {

            try
            {
                // When restoring saved state does not move the form, the form copies the main
                // window's bounds and window state instead.
                var restoreResult = WinFormsPersistanceHelper.RestoreState(AppHost.MainHost.Instance.ApplicationLifetimeStorage, this);

                if (restoreResult.DidMoveForm == false)
                {
                    var mainWindow = AppHost.MainHost.Instance.ApplicationContext.MainForm;
                    if (mainWindow != null)
                    {
                        // Suspending layout applies the new bounds and window state in one layout
                        // pass.
                        this.SuspendLayout();
                        this.Bounds = mainWindow.Bounds;
                        this.WindowState = mainWindow.WindowState;
                        this.ResumeLayout();
                    }
                }

                // Keeps the left editor pane at least a quarter of the form width, using integer
                // division: a width of 1200 gives onePart 300, so a splitter distance of 250 is
                // raised to 300.
                int width = this.Width;
                int onePart = width / 4;
                if (this.previewSplitContainer.SplitterDistance < onePart)
                {
                    this.previewSplitContainer.SplitterDistance = onePart;
                }

                this.variantsControl.AllowKeyboard = true;

                // The context is built from the working copy of the project together with the
                // requested layout and variant.
                this.Information.EditingContext = new LayoutEditingTemporaryContext(this.WebProject, this._originalLayout, this._originalVariant).Create();
                this.Information.EditorController = new LayoutDesignerEditorController();
                this.Information.PreviewController = new LayoutDesignerPreviewController();
                this.Information.SelectController = new LayoutDesignerLayoutAndVariantSelectController();
                this.Information.ChangesNotificationController = new LayoutFileChangesNotificationController();
                // All controllers are assigned before any is initialized. ModificationController
                // gets Information in its constructor; EventsPausingController and
                // ModificationController get no Initialize call below.
                this.Information.ModificationController = new ModificationController(this.Information);
                this.Information.EventsPausingController = new EventsPausingController();
                this.Information.StateMachine = new StateMachineController();

                this.Information.WebProject = this.WebProject;
                this.Information.WebProjectOriginal = this.WebProjectOriginal;
                // A delegate rather than a copy, so controllers see the value FormClosing sets
                // later.
                this.Information.IsClosing = () => this._isClosing;
                this.Information.InitiallyExpandLayoutSelection = this._initiallyExpandLayoutSelection;

                this.Information.GuiInfo = new LayoutEditorGuiInformation()
                {
                    OwningForm = this,
                    ConfigurationInformation = _configurationInformation,
                    PreviewSplitContainer = this.previewSplitContainer,
                    FullEditor = this.fullEditor,
                    BrowserInfo = _previewBrowserInfo,
                    FullEditorTyped = this.fullEditor,
                    ProgressControl = this.progressControl,
                    ExpandCollapseHyperLink = this.expandCollapseHyperLink,
                    ShowHideOldLayoutsHyperLink = this.showHideOldLayoutsHyperLink,
                    VariantsAndExpandCollapsePanel = this.variantsAndExpandCollapsePanel,
                    LayoutSelectControl = this.layoutsListView,
                    VariantSelectControl = this.variantsControl,
                    VariantsRightClickPopupMenu = this.variantsRightClickPopupMenu,
                };

                // Temporary fonts are cleared before editing starts; FormClosing repeats the same
                // call.
                new TemporaryUsedFontsController(this.WebProject).RemoveAllFonts(true);

                // Font-usage storage lives in memory and is seeded with the project's
                // webFontsHistory setting.
                this.Information.WebFontUsageStorage = new PersistentInMemoryPairStorage();

                var webFontsHistory = this.WebProject.SettingsDynamic.RetrieveValue("webFontsHistory");
                this.Information.WebFontUsageStorage.PersistValue("webFontsHistory", webFontsHistory);

                // Initialization order is preview, editor, change notification, select, state
                // machine. The NotifyLoaded calls below use a different order and skip the state
                // machine.
                this.Information.PreviewController.Initialize(this.Information);
                this.Information.EditorController.Initialize(this.Information, false);
                this.Information.ChangesNotificationController.Initialize(this.Information);
                this.Information.SelectController.Initialize(this.Information);
                this.Information.StateMachine.Initialize(this.Information);

                this.Information.EditorController.NotifyLoaded(false);
                this.Information.PreviewController.NotifyLoaded();
                this.Information.SelectController.NotifyLoaded();
                this.Information.ChangesNotificationController.NotifyLoaded();

                this._colorSchemeEnvironmentSwitcher = new ColorSchemeEnvironmentSwitcher(this.Information);

                // Puts the show/hide link 12 px left of the expand/collapse link: with expand Left
                // 500 and link width 176, Left becomes 312.
                this.showHideOldLayoutsHyperLink.Left = this.expandCollapseHyperLink.Left - 12 - this.showHideOldLayoutsHyperLink.Width;
            }
            catch (Exception)
            {
                // The flag is set before Close, so the FormClosing that Close raises skips the
                // shutdown work. The exception is then rethrown to whoever showed the form.
                this._isErrorDuringLoad = true;
                this.DialogResult = DialogResult.Cancel;
                Close();
                throw;
            }
        }

        private void DesignerMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A null ModificationController gives null, which is not true, so closing proceeds.
            // When the check returns true the close is aborted and _isClosing stays false.
            if (this.Information.ModificationController?.CheckNeedAskCancel() == true)
            {
                e.Cancel = true;

                return;
            }

            this._isClosing = true;

            if (this._isErrorDuringLoad == false)
            {
                // The worker waits for the thread pool, shuts down the preview and stops file
                // watching. A progress GUI appears only if this takes longer than the default
                // delay, and the user cannot cancel it.
                var workerParameters = new BackgroundWorkerLongProgressGuiParameters();

                workerParameters.OwnerForm = this;
                workerParameters.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
                workerParameters.Worker = (a, b) =>
                {
                    waitForBackgroundProcessesFinished();

                    this.Information.PreviewController?.Shutdown();
                    this.Information.ChangesNotificationController?.StopWatching();
                    return Task.CompletedTask;
                };
                workerParameters.Text = "Einen Augenblick noch…";
                workerParameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.NoUserCancellationAllowed;

                using (var workerGui = new BackgroundWorkerLongProgressGui(workerParameters))
                {
                }

                new TemporaryUsedFontsController(this.WebProject).RemoveAllFonts(true);

                // Runs after temporary fonts are cleared, with null as the second argument.
                new WebFontsAfterLayoutEditorCloseHandler(this.WebProject, null).CheckHandleLayoutEditorClose();

                // Cancel handling runs when the result is Cancel and the close came from the user
                // or has no reason. This also covers an OK click that buttonOK_Click downgraded to
                // Cancel.
                bool isNeedCancel = this.DialogResult == DialogResult.Cancel && (e.CloseReason == CloseReason.UserClosing || e.CloseReason == CloseReason.None);

                if (isNeedCancel)
                {
                    new StateMachineControllerHelper()
                        .Initialize(this.Information)
                        .HandleCancelButtonClickInMainForm();
                }

                var mainWindow = AppHost.MainHost.Instance.ApplicationContext?.MainForm;
                if (mainWindow != null)
                {
                    // State is saved only when size, window state or location differ from the main
                    // window. A form that merely matches the main window leaves stored state
                    // untouched.
                    if (this.Size != mainWindow.Size || this.WindowState != mainWindow.WindowState || this.Location != mainWindow.Location)
                    {
                        var lifetimeStorage = AppHost.MainHost.Instance.ApplicationLifetimeStorage;

                        if (lifetimeStorage != null)
                        {
                            WinFormsPersistanceHelper.SaveState(lifetimeStorage, this);
                        }
                    }
                }

                // The switcher is created last in Load; this whole block is skipped after a load
                // error.
                this._colorSchemeEnvironmentSwitcher.CheckDispose();
            }

        }

        /// <summary>
        /// Polls the thread pool in 1-second waits and gives up once more than 20 seconds have
        /// passed. The elapsed check follows a wait, so the worst case is about 21 seconds.
        /// Sleep(0) yields the rest of the time slice between polls.
        /// </summary>
        private static void waitForBackgroundProcessesFinished()
        {
            var watcher = Stopwatch.StartNew();

            while (ThreadPoolManager.Instance.WaitForIdle(TimeSpan.FromSeconds(1)) == false)
            {
                System.Threading.Thread.Sleep(0);

                if (watcher.Elapsed > TimeSpan.FromSeconds(20))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// The button carries DialogResult.OK from the designer. When the state machine returns
        /// false, the handler overrides the result with Cancel, so the dialog ends as canceled and
        /// GetNewLayout throws.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            var result = new StateMachineControllerHelper()
                .Initialize(this.Information)
                .HandleOKButtonClickInMainForm();

            if (result == false)
            {
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Ctrl plus left click opens the working layout's base folder through the shell; an empty
        /// path is passed when there is no layout.
        /// </summary>
        private void formBottomPanel1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.Control)
            {
                System.Diagnostics.Process.Start(new ProcessStartInfo(this.Information.EditingContext?.WorkingCopyOfLayout?.Value?.BaseFolderPath.FullName ?? string.Empty)
                {
                    UseShellExecute = true,
                });
            }
        }

        private void buttonDeleteVariant_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Information.SelectController?.NotifyUserWantDeleteVariant();
        }

        private void buttonRenameVariant_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Information.SelectController?.NotifyUserWantRenameVariant();
        }

        private void variantsAndExpandCollapsePanel_Click(object sender, EventArgs e)
        {
            this.expandCollapseHyperLink.Toggle();
        }

        /// <summary>
        /// Called from outside the form when a simple or full editor value changes; the state
        /// machine helper decides what follows.
        /// </summary>
        public void NotifyValueChanged()
        {
            new StateMachineControllerHelper()
                .Initialize(this.Information)
                .HandleModifiedSimpleOrFullEditorValue();
        }

        private void buttonCopyVariant_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.Information.SelectController?.NotifyUserWantCopyVariant();
        }

        /// <summary>
        /// Built-in variants can only be copied; other variants can be renamed or deleted but not
        /// copied.
        /// </summary>
        public void EnableVariantPopupMenuItems(bool isBuiltInVariant)
        {
            this.buttonCopyVariant.SetVisible(isBuiltInVariant);
            this.buttonDeleteVariant.SetVisible(!isBuiltInVariant);
            this.buttonRenameVariant.SetVisible(!isBuiltInVariant);
        }

        /// <summary>
        /// Turns on the OK button.
        /// </summary>
        public void EnableFirstTimeControls()
        {
            this.buttonOK.Enabled = true;
        }

        public void disableFirstTimeControls()
        {

        }

        /// <summary>
        /// Only writes the list height to the trace output.
        /// </summary>
        private void layoutsListView_SizeChanged(object sender, EventArgs e)
        {
            Trace.TraceInformation($"LayoutsListView_SizeChanged. Height = {this.layoutsListView.Height} Pixel.");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout top to bottom: the layout list in row 0, the variant header in row 1,
        /// and the split container with editor and browser in row 2. The progress overlay starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayoutDesignerMainForm));
            this.previewSplitContainer = new MySimpleSplitContainerControl();
            this.fullEditor = new FullEditor();
            this.browserContainer = new System.Windows.Forms.Panel();
            this.verticalLineColoredUserControl1 = new VerticalLineColoredUserControl();
            this.buttonCancel = new MySimpleButton();
            this.buttonOK = new MySimpleButton();
            this.contentPanelControl = new MyPanelControl();
            this.simpleFullImages = new DevExpress.Utils.ImageCollection(this.components);
            this.formBottomPanel = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.barManager = new MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDeleteVariant = new DevExpress.XtraBars.BarButtonItem();
            this.buttonRenameVariant = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCopyVariant = new DevExpress.XtraBars.BarButtonItem();
            this.galleryControlGallery1 = new DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery();
            this.variantsRightClickPopupMenu = new MyPopupMenu(this.components);
            this.layoutsListView = new CombinedLargeLayoutSelectionControl();
            this.variantsAndExpandCollapsePanel = new LayoutDesignerHeaderExpandCollapseWithVariantsPanel();
            this.myNormalTablePanel2 = new MyNormalTablePanel();
            this.myNormalTablePanel4 = new MyNormalTablePanel();
            this.expandCollapseHyperLink = new LayoutExpandCollapseHyperLink();
            this.myNormalTablePanel3 = new MyNormalTablePanel();
            this.showHideOldLayoutsHyperLink = new LayoutShowHideOldLayoutsHyperLink();
            this.variantsControl = new LayoutDesignerVariantHorizontalSelectionControl();
            this.progressControl = new MyThinBorderColoredPanel();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            this.labelControl2 = new MyLabelControl();
            this.marqueeProgressBarControl1 = new MyMarqueeProgressBarControl();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.mainContentTablePanel = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.previewSplitContainer)).BeginInit();
            this.previewSplitContainer.Panel1.SuspendLayout();
            this.previewSplitContainer.Panel2.SuspendLayout();
            this.previewSplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanelControl)).BeginInit();
            this.contentPanelControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.simpleFullImages)).BeginInit();
            this.formBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.variantsRightClickPopupMenu)).BeginInit();
            this.variantsAndExpandCollapsePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).BeginInit();
            this.myNormalTablePanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.expandCollapseHyperLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).BeginInit();
            this.myNormalTablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.showHideOldLayoutsHyperLink.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressControl)).BeginInit();
            this.progressControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainContentTablePanel)).BeginInit();
            this.mainContentTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // previewSplitContainer
            // 
            this.previewSplitContainer.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.previewSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.previewSplitContainer.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.previewSplitContainer.Location = new System.Drawing.Point(0, 0);
            this.previewSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.previewSplitContainer.Name = "previewSplitContainer";
            this.previewSplitContainer.Panel1.Controls.Add(this.fullEditor);
            this.previewSplitContainer.Panel1.Text = "Panel1";
            this.previewSplitContainer.Panel1MinSize = 250;
            this.previewSplitContainer.Panel2.Controls.Add(this.browserContainer);
            this.previewSplitContainer.Panel2.Controls.Add(this.verticalLineColoredUserControl1);
            this.previewSplitContainer.Panel2.Text = "Panel2";
            this.previewSplitContainer.Size = new System.Drawing.Size(690, 207);
            this.previewSplitContainer.SplitterDistance = 250;
            this.previewSplitContainer.SplitterWidth = 9;
            this.previewSplitContainer.TabIndex = 0;
            this.previewSplitContainer.Text = "splitContainerControl2";
            // 
            // fullEditor
            // 
            this.fullEditor.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.fullEditor.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.fullEditor.Appearance.Options.UseFont = true;
            this.fullEditor.Appearance.Options.UseForeColor = true;
            this.fullEditor.AutoScrollPositionX = 0;
            this.fullEditor.AutoScrollPositionY = 0;
            this.fullEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fullEditor.Location = new System.Drawing.Point(0, 0);
            this.fullEditor.Margin = new System.Windows.Forms.Padding(0);
            this.fullEditor.Name = "fullEditor";
            this.fullEditor.Padding = new System.Windows.Forms.Padding(9);
            this.fullEditor.Size = new System.Drawing.Size(250, 207);
            this.fullEditor.TabIndex = 0;
            // 
            // browserContainer
            // 
            this.browserContainer.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.browserContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browserContainer.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.browserContainer.Location = new System.Drawing.Point(1, 0);
            this.browserContainer.Name = "browserContainer";
            this.browserContainer.Size = new System.Drawing.Size(430, 207);
            this.browserContainer.TabIndex = 4;
            // 
            // verticalLineColoredUserControl1
            // 
            this.verticalLineColoredUserControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.verticalLineColoredUserControl1.LineColor = System.Drawing.Color.Empty;
            this.verticalLineColoredUserControl1.Location = new System.Drawing.Point(0, 0);
            this.verticalLineColoredUserControl1.Name = "verticalLineColoredUserControl1";
            this.verticalLineColoredUserControl1.Size = new System.Drawing.Size(1, 207);
            this.verticalLineColoredUserControl1.TabIndex = 34;
            this.verticalLineColoredUserControl1.Text = "verticalLineColoredUserControl1";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(567, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(469, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "SPEICHERN";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // contentPanelControl
            // 
            this.contentPanelControl.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.contentPanelControl.Appearance.Options.UseBackColor = true;
            this.contentPanelControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainContentTablePanel.SetColumn(this.contentPanelControl, 0);
            this.contentPanelControl.Controls.Add(this.previewSplitContainer);
            this.contentPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanelControl.Location = new System.Drawing.Point(0, 231);
            this.contentPanelControl.Name = "contentPanelControl";
            this.mainContentTablePanel.SetRow(this.contentPanelControl, 2);
            this.contentPanelControl.Size = new System.Drawing.Size(690, 207);
            this.contentPanelControl.TabIndex = 0;
            // 
            // simpleFullImages
            // 
            this.simpleFullImages.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("simpleFullImages.ImageStream")));
            this.simpleFullImages.Images.SetKeyName(0, "left");
            this.simpleFullImages.Images.SetKeyName(1, "right");
            // 
            // formBottomPanel
            // 
            this.formBottomPanel.Controls.Add(this.tablePanel1);
            this.formBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel.Font = new System.Drawing.Font("Segoe UI", 13F);
            this.formBottomPanel.Location = new System.Drawing.Point(0, 439);
            this.formBottomPanel.Name = "formBottomPanel";
            this.formBottomPanel.Size = new System.Drawing.Size(690, 44);
            this.formBottomPanel.TabIndex = 1;
            this.formBottomPanel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.formBottomPanel1_MouseClick);
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(660, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem2,
            this.barButtonItem3,
            this.barButtonItem4,
            this.buttonDeleteVariant,
            this.buttonRenameVariant,
            this.buttonCopyVariant});
            this.barManager.MaxItemId = 8;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(690, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 483);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(690, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 483);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(690, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 483);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "Website 1";
            this.barButtonItem2.Id = 1;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "Website 2";
            this.barButtonItem3.Id = 2;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "Website 3";
            this.barButtonItem4.Id = 3;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // buttonDeleteVariant
            // 
            this.buttonDeleteVariant.Caption = "Löschen";
            this.buttonDeleteVariant.Id = 4;
            this.buttonDeleteVariant.Name = "buttonDeleteVariant";
            this.buttonDeleteVariant.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDeleteVariant_ItemClick);
            // 
            // buttonRenameVariant
            // 
            this.buttonRenameVariant.Caption = "Umbenennen";
            this.buttonRenameVariant.Id = 6;
            this.buttonRenameVariant.Name = "buttonRenameVariant";
            this.buttonRenameVariant.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonRenameVariant_ItemClick);
            // 
            // buttonCopyVariant
            // 
            this.buttonCopyVariant.Caption = "Kopieren";
            this.buttonCopyVariant.Id = 7;
            this.buttonCopyVariant.Name = "buttonCopyVariant";
            this.buttonCopyVariant.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCopyVariant_ItemClick);
            // 
            // galleryControlGallery1
            // 
            this.galleryControlGallery1.BackColor = System.Drawing.Color.FromArgb(54, 59, 67);
            // 
            // variantsRightClickPopupMenu
            // 
            this.variantsRightClickPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCopyVariant),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonRenameVariant),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDeleteVariant)});
            this.variantsRightClickPopupMenu.Manager = this.barManager;
            this.variantsRightClickPopupMenu.Name = "variantsRightClickPopupMenu";
            // 
            // layoutsListView
            // 
            this.layoutsListView.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.layoutsListView.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.layoutsListView.Appearance.Options.UseBackColor = true;
            this.layoutsListView.Appearance.Options.UseFont = true;
            this.layoutsListView.AutoScrollPositionX = 0;
            this.layoutsListView.AutoScrollPositionY = 0;
            this.mainContentTablePanel.SetColumn(this.layoutsListView, 0);
            this.layoutsListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutsListView.EventsPaused = false;
            this.layoutsListView.Location = new System.Drawing.Point(0, 0);
            this.layoutsListView.Name = "layoutsListView";
            this.mainContentTablePanel.SetRow(this.layoutsListView, 0);
            this.layoutsListView.Size = new System.Drawing.Size(690, 183);
            this.layoutsListView.TabIndex = 0;
            this.layoutsListView.SizeChanged += new System.EventHandler(this.layoutsListView_SizeChanged);
            // 
            // variantsAndExpandCollapsePanel
            // 
            this.variantsAndExpandCollapsePanel.AutoSize = true;
            this.variantsAndExpandCollapsePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainContentTablePanel.SetColumn(this.variantsAndExpandCollapsePanel, 0);
            this.variantsAndExpandCollapsePanel.Controls.Add(this.myNormalTablePanel2);
            this.variantsAndExpandCollapsePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variantsAndExpandCollapsePanel.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.variantsAndExpandCollapsePanel.ForeColor = System.Drawing.Color.FromArgb(16, 16, 16);
            this.variantsAndExpandCollapsePanel.Location = new System.Drawing.Point(0, 183);
            this.variantsAndExpandCollapsePanel.Margin = new System.Windows.Forms.Padding(0);
            this.variantsAndExpandCollapsePanel.Name = "variantsAndExpandCollapsePanel";
            this.variantsAndExpandCollapsePanel.Padding = new System.Windows.Forms.Padding(14, 0, 14, 0);
            this.mainContentTablePanel.SetRow(this.variantsAndExpandCollapsePanel, 1);
            this.variantsAndExpandCollapsePanel.Size = new System.Drawing.Size(690, 48);
            this.variantsAndExpandCollapsePanel.TabIndex = 1;
            this.variantsAndExpandCollapsePanel.Click += new System.EventHandler(this.variantsAndExpandCollapsePanel_Click);
            // 
            // myNormalTablePanel2
            // 
            this.myNormalTablePanel2.AutoSize = false;
            this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 150F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel2.Controls.Add(this.myNormalTablePanel4);
            this.myNormalTablePanel2.Controls.Add(this.myNormalTablePanel3);
            this.myNormalTablePanel2.Controls.Add(this.variantsControl);
            this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel2.Location = new System.Drawing.Point(14, 0);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel2.Size = new System.Drawing.Size(662, 48);
            this.myNormalTablePanel2.TabIndex = 12;
            // 
            // myNormalTablePanel4
            // 
            this.myNormalTablePanel2.SetColumn(this.myNormalTablePanel4, 2);
            this.myNormalTablePanel4.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel4.Controls.Add(this.expandCollapseHyperLink);
            this.myNormalTablePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel4.Location = new System.Drawing.Point(577, 2);
            this.myNormalTablePanel4.Name = "myNormalTablePanel4";
            this.myNormalTablePanel2.SetRow(this.myNormalTablePanel4, 1);
            this.myNormalTablePanel4.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel4.Size = new System.Drawing.Size(85, 44);
            this.myNormalTablePanel4.TabIndex = 21;
            // 
            // expandCollapseHyperLink
            // 
            this.expandCollapseHyperLink.AllowAutoWidth = true;
            this.expandCollapseHyperLink.CausesValidation = false;
            this.myNormalTablePanel4.SetColumn(this.expandCollapseHyperLink, 0);
            this.expandCollapseHyperLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.expandCollapseHyperLink.EventsPaused = false;
            this.expandCollapseHyperLink.HoverColor = System.Drawing.Color.Empty;
            this.expandCollapseHyperLink.Location = new System.Drawing.Point(5, 6);
            this.expandCollapseHyperLink.Margin = new System.Windows.Forms.Padding(5, 0, 0, 8);
            this.expandCollapseHyperLink.MaximumSize = new System.Drawing.Size(0, 26);
            this.expandCollapseHyperLink.MinimumSize = new System.Drawing.Size(80, 26);
            this.expandCollapseHyperLink.Name = "expandCollapseHyperLink";
            this.expandCollapseHyperLink.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.expandCollapseHyperLink.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.expandCollapseHyperLink.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.expandCollapseHyperLink.Properties.Appearance.Options.UseFont = true;
            this.expandCollapseHyperLink.Properties.Appearance.Options.UseForeColor = true;
            this.expandCollapseHyperLink.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.expandCollapseHyperLink.Properties.Image = ((System.Drawing.Image)(resources.GetObject("expandCollapseHyperLink.Properties.Image")));
            this.expandCollapseHyperLink.Properties.ReadOnly = true;
            this.myNormalTablePanel4.SetRow(this.expandCollapseHyperLink, 1);
            this.expandCollapseHyperLink.Size = new System.Drawing.Size(80, 26);
            this.expandCollapseHyperLink.TabIndex = 2;
            // 
            // myNormalTablePanel3
            // 
            this.myNormalTablePanel2.SetColumn(this.myNormalTablePanel3, 1);
            this.myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel3.Controls.Add(this.showHideOldLayoutsHyperLink);
            this.myNormalTablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel3.Location = new System.Drawing.Point(401, 2);
            this.myNormalTablePanel3.Name = "myNormalTablePanel3";
            this.myNormalTablePanel2.SetRow(this.myNormalTablePanel3, 1);
            this.myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel3.Size = new System.Drawing.Size(176, 44);
            this.myNormalTablePanel3.TabIndex = 21;
            // 
            // showHideOldLayoutsHyperLink
            // 
            this.showHideOldLayoutsHyperLink.AllowAutoWidth = true;
            this.showHideOldLayoutsHyperLink.CausesValidation = false;
            this.myNormalTablePanel3.SetColumn(this.showHideOldLayoutsHyperLink, 0);
            this.showHideOldLayoutsHyperLink.Dock = System.Windows.Forms.DockStyle.Fill;
            this.showHideOldLayoutsHyperLink.EventsPaused = false;
            this.showHideOldLayoutsHyperLink.HoverColor = System.Drawing.Color.Empty;
            this.showHideOldLayoutsHyperLink.Location = new System.Drawing.Point(0, 6);
            this.showHideOldLayoutsHyperLink.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.showHideOldLayoutsHyperLink.MaximumSize = new System.Drawing.Size(0, 26);
            this.showHideOldLayoutsHyperLink.MinimumSize = new System.Drawing.Size(176, 26);
            this.showHideOldLayoutsHyperLink.Name = "showHideOldLayoutsHyperLink";
            this.showHideOldLayoutsHyperLink.Properties.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.showHideOldLayoutsHyperLink.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.showHideOldLayoutsHyperLink.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.showHideOldLayoutsHyperLink.Properties.Appearance.Options.UseFont = true;
            this.showHideOldLayoutsHyperLink.Properties.Appearance.Options.UseForeColor = true;
            this.showHideOldLayoutsHyperLink.Properties.ContextImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.showHideOldLayoutsHyperLink.Properties.Image = ((System.Drawing.Image)(resources.GetObject("showHideOldLayoutsHyperLink.Properties.Image")));
            this.showHideOldLayoutsHyperLink.Properties.ReadOnly = true;
            this.myNormalTablePanel3.SetRow(this.showHideOldLayoutsHyperLink, 1);
            this.showHideOldLayoutsHyperLink.Size = new System.Drawing.Size(176, 26);
            this.showHideOldLayoutsHyperLink.TabIndex = 1;
            // 
            // variantsControl
            // 
            this.myNormalTablePanel2.SetColumn(this.variantsControl, 0);
            this.variantsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.variantsControl.EventsPaused = false;
            this.variantsControl.Location = new System.Drawing.Point(0, 7);
            this.variantsControl.Margin = new System.Windows.Forms.Padding(0, 5, 8, 5);
            this.variantsControl.MaximumSize = new System.Drawing.Size(16384, 34);
            this.variantsControl.MinimumSize = new System.Drawing.Size(100, 34);
            this.variantsControl.Name = "variantsControl";
            this.myNormalTablePanel2.SetRow(this.variantsControl, 1);
            this.variantsControl.ShowAddIcon = true;
            this.variantsControl.Size = new System.Drawing.Size(393, 34);
            this.variantsControl.TabIndex = 0;
            // 
            // progressControl
            // 
            this.progressControl.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.progressControl.Controls.Add(this.myNormalTablePanel1);
            this.progressControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.progressControl.IsFormMainWindow = true;
            this.progressControl.Location = new System.Drawing.Point(197, 213);
            this.progressControl.Name = "progressControl";
            this.progressControl.Size = new System.Drawing.Size(218, 85);
            this.progressControl.TabIndex = 3;
            this.progressControl.Visible = false;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.labelControl2);
            this.myNormalTablePanel1.Controls.Add(this.marqueeProgressBarControl1);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(16, 16);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(186, 53);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Appearance.Options.UseTextOptions = true;
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelControl2.IsGrayed = false;
            this.labelControl2.Location = new System.Drawing.Point(0, 5);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 7);
            this.labelControl2.Name = "labelControl2";
            this.myNormalTablePanel1.SetRow(this.labelControl2, 1);
            this.labelControl2.Size = new System.Drawing.Size(186, 19);
            this.labelControl2.TabIndex = 0;
            this.labelControl2.Text = "Verarbeitung läuft";
            // 
            // marqueeProgressBarControl1
            // 
            this.myNormalTablePanel1.SetColumn(this.marqueeProgressBarControl1, 0);
            this.marqueeProgressBarControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.marqueeProgressBarControl1.EditValue = 0;
            this.marqueeProgressBarControl1.Location = new System.Drawing.Point(0, 31);
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            this.marqueeProgressBarControl1.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myNormalTablePanel1.SetRow(this.marqueeProgressBarControl1, 2);
            this.marqueeProgressBarControl1.Size = new System.Drawing.Size(186, 18);
            this.marqueeProgressBarControl1.TabIndex = 5;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(690, 1);
            this.formTopHorizontalLine.TabIndex = 2;
            // 
            // mainContentTablePanel
            // 
            this.mainContentTablePanel.AutoSize = true;
            this.mainContentTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainContentTablePanel.Controls.Add(this.variantsAndExpandCollapsePanel);
            this.mainContentTablePanel.Controls.Add(this.layoutsListView);
            this.mainContentTablePanel.Controls.Add(this.contentPanelControl);
            this.mainContentTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainContentTablePanel.Location = new System.Drawing.Point(0, 1);
            this.mainContentTablePanel.Name = "mainContentTablePanel";
            this.mainContentTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainContentTablePanel.Size = new System.Drawing.Size(690, 438);
            this.mainContentTablePanel.TabIndex = 0;
            // 
            // LayoutDesignerMainForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(690, 483);
            this.Controls.Add(this.progressControl);
            this.Controls.Add(this.mainContentTablePanel);
            this.Controls.Add(this.formBottomPanel);
            this.Controls.Add(this.formTopHorizontalLine);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(692, 515);
            this.Name = "LayoutDesignerMainForm";
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Layout-Designer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DesignerMainForm_FormClosing);
            this.Load += new System.EventHandler(this.DesignerMainForm_Load);
            this.previewSplitContainer.Panel1.ResumeLayout(false);
            this.previewSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.previewSplitContainer)).EndInit();
            this.previewSplitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contentPanelControl)).EndInit();
            this.contentPanelControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.simpleFullImages)).EndInit();
            this.formBottomPanel.ResumeLayout(false);
            this.formBottomPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.variantsRightClickPopupMenu)).EndInit();
            this.variantsAndExpandCollapsePanel.ResumeLayout(false);
            this.variantsAndExpandCollapsePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel4)).EndInit();
            this.myNormalTablePanel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.expandCollapseHyperLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).EndInit();
            this.myNormalTablePanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.showHideOldLayoutsHyperLink.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressControl)).EndInit();
            this.progressControl.ResumeLayout(false);
            this.progressControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainContentTablePanel)).EndInit();
            this.mainContentTablePanel.ResumeLayout(false);
            this.mainContentTablePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MyPanelControl contentPanelControl;
        /// <summary>
        /// Panel1 holds the editor, is the fixed panel and has a minimum size of 250; Load may
        /// widen it further.
        /// </summary>
        private MySimpleSplitContainerControl previewSplitContainer;
        private FullEditor fullEditor;
        private FormBottomPanel formBottomPanel;
        private MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem buttonDeleteVariant;
        /// <summary>
        /// Holds the copy, rename and delete items in that order; EnableVariantPopupMenuItems
        /// toggles which of them are visible.
        /// </summary>
        private MyPopupMenu variantsRightClickPopupMenu;
        private System.Windows.Forms.Panel browserContainer;
        private LayoutDesignerHeaderExpandCollapseWithVariantsPanel variantsAndExpandCollapsePanel;
        private LayoutExpandCollapseHyperLink expandCollapseHyperLink;
        /// <summary>
        /// Keyboard input is turned on in Load; the control is handed to controllers as
        /// VariantSelectControl.
        /// </summary>
        private LayoutDesignerVariantHorizontalSelectionControl variantsControl;
        private DevExpress.XtraBars.Ribbon.Gallery.GalleryControlGallery galleryControlGallery1;
        private CombinedLargeLayoutSelectionControl layoutsListView;
        private DevExpress.Utils.ImageCollection simpleFullImages;
        /// <summary>
        /// Starts invisible and is passed to controllers through GuiInfo as ProgressControl.
        /// </summary>
        private MyThinBorderColoredPanel progressControl;
        private MyMarqueeProgressBarControl marqueeProgressBarControl1;
        private MyLabelControl labelControl2;
        private DevExpress.XtraBars.BarButtonItem buttonRenameVariant;
        private DevExpress.XtraBars.BarButtonItem buttonCopyVariant;
        private LayoutShowHideOldLayoutsHyperLink showHideOldLayoutsHyperLink;
        private FormTopHorizontalLine formTopHorizontalLine;
        private VerticalLineColoredUserControl verticalLineColoredUserControl1;
        private MyFooterTablePanel tablePanel1;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;
        private MyNormalTablePanel myNormalTablePanel4;
        private MyNormalTablePanel myNormalTablePanel3;
        private MyNormalTablePanel mainContentTablePanel;
    }
}
