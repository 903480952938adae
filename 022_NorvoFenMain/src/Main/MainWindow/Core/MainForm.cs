/*
 * Part of the main window class: it declares the window's state fields and its ribbon and layout
 * controls, forwards clicks on links in the logging control to a shared special-link handler, and
 * decides whether routed UI commands are enabled. The command routing engine reaches this class
 * only through the explicit IUICommandRoutingTarget.CheckCommandEnabled implementation, which
 * hands off to doCheckCommandEnabled. That method reads the shared application state context from
 * the host singleton, plus the loaded project, the license manager and the build/publish UI
 * controller as needed. For a command it recognises, it writes the enabled flag and stops routing.
 * For any other command, it lets routing continue so later targets can decide.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using NorvoFen.CommonInterfaces.Interface;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer;
using NorvoFen.ExtendedControls.Core.Specialized.General;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTreeFooter;
using NorvoFen.LicensingV16;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.ProgressPublish;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Actions;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Localization;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.RightAreaSection.General;
using NorvoFen.Main.Publishing.OnlineManual.ExtendedBrowsers.UrlLookup;
using NorvoFen.Main.RibbonServices;
using NorvoFen.Main.Setup;
using NorvoFen.Main.Tools.Idle;
using NorvoFen.Main.Tools.Logging.Web;
using NorvoFen.Main.Wizards.ChangeLanguage;
using NorvoFen.Main.Wizards.PageExport;
using NorvoFen.Main.Wizards.ServerCheck;
using NorvoFen.RuntimeBusinessLogic.Build;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Website;
using NorvoFen.RuntimeBusinessLogic.Webbing.Accounting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Messages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Loading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Tools.LicenseChecking;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.MainWindow.Core
{
    /// <summary>
    /// Das ist das Hauptfenster der Anwendung
    /// </summary>
    public partial class MainForm :
        DevExpressXtraFormBase,
        IUICommandRoutingTarget,
        IIdleQueueProcessor
    {
        #region Members

        private bool _isInsideUpdateUI;
        private bool _wantHideSplash;

        private bool _needInvalidateAllPageCodes;

        private MainHeaderBoxPanelEnabler _pageTreeHeaderBoxPanelEnabler;

        private PageUrlLookupController _pageUrlLookup;

        private bool _programUpdateCheckDidFinish;

        private bool _insideUpdatePreviewButtonState;

        private bool _ignoreBackupOneTime;

        private List<Action> _idleQueue;
        private bool _isRunningUpdateCheck;
        private ZspFileOrDirectoryInfo _fileOrFolderPathToLoadWebProjectFrom;
        /// <summary>
        /// Readonly, so it can only be assigned in a field initializer or a constructor of this
        /// class and cannot be replaced later.
        /// </summary>
        private readonly BuildPublishCentral _buildPublishCentral;
        /// <summary>
        /// Also readonly, so its value is fixed once construction has finished.
        /// </summary>
        private readonly bool _componentsInitialized;

        #endregion

        #region Controls

        private System.ComponentModel.IContainer components;
        private MyRibbonControl ribbon;
        private MyMainFormSplitContainerControl mainFormMainSplitContainer;
        private MainTabUserControl areaTabControl;
        private MainPageTreeUserControl pageTreeControl;
        private System.Windows.Forms.Timer keepAliveTimer;
        private RepositoryItemMarqueeProgressBar repositoryItemMarqueeProgressBar1;
        private RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private RepositoryItemImageEdit repositoryItemImageEdit1;
        private RibbonPage websiteRibbonPage;
        private RibbonPage extrasRibbonPage;
        private RibbonPage supportRibbonPage;
        private BarButtonItem manageImagesToolStripMenuItem;
        private BarButtonItem managefilesToolStripMenuItem;
        private BarButtonItem helpTopicsToolStripMenuItem;
        private BarButtonItem goToTheSupportForumToolStripMenuItem;
        private BarButtonItem remoteSupportToolStripMenuItem;
        private BarButtonItem refreshViewToolStripMenuItem;
        private BarButtonItem checkForUpdatesToolStripMenuItem;
        private BarButtonItem optionsToolStripMenuItem;
        private RibbonPageGroup ribbonPageGroup5;
        private RibbonPageGroup ribbonPageGroup4;
        private RibbonPageGroup ribbonPageGroup7;
        private BarButtonItem buttonWebsites;
        private BarButtonItem findToolStripMenuItem;
        private BarButtonItem generateAndPublishWebsiteConfigurableToolStripMenuItem;
        private BarButtonItem generateAndPublishWebsiteCompleteToolStripMenuItem;
        private BarButtonItem generatePageToolStripMenuItem;
        private BarButtonItem openWebsitePreviewInBrowserToolStripMenuItem;
        private BarButtonItem showLiveWebsiteToolStripMenuItem;
        private BarButtonItem generateWebsiteConfigurableToolStripMenuItem;
        private BarButtonItem generateWebsiteCompleteToolStripMenuItem;
        private BarButtonItem validateHyperlinksToolStripMenuItem;
        private BarButtonItem configureBackupToolStripMenuItem;
        private BarButtonItem settingsToolStripMenuItem;
        private BarButtonItem usermanagementToolStripMenuItem;
        private BarButtonItem showProjectFolderToolStripMenuItem;
        private BarSubItem buttonWebsiteExtended;
        private BarButtonItem checkAndApplyTemplateModificationsToolStripMenuItem;
        private BarButtonItem editArticleStylesToolStripMenuItem;
        private BarButtonItem templateItemToolStripMenuItem;
        private BarButtonItem templateDatabaseFileToolStripMenuItem;
        private BarButtonItem userToolsToolStripMenuItem;
        private BarButtonItem infoToolStripMenuItem;
        private BarButtonItem licensingToolStripMenuItem;
        private BarButtonItem buttonCreateBackup;
        private BarButtonItem buttonEditAttributes;
        private BarButtonItem buttonConfigurePublishing;
        private BarButtonItem buttonConfigureProject;
        private MyPopupMenu popupMenu1;
        private MyPopupMenu popupMenu2;
        private MyPopupMenu popupMenu3;
        private BarButtonItem buttonEditLayout;
        private BarButtonItem generateAndPublishWebsiteSimpleToolStripMenuItem3;
        private BarButtonItem generateWebsiteButton;
        private BarButtonItem buttonRestoreBackup;
        private BarButtonItem buttonSupport;
        private BarButtonItem buttonExportBranch;
        private HeaderBoxPanel myWebsiteHeaderBoxPanel;
        private BarSubItem barSubItem2;
        private BarSubItem buttonPublishMenu;
        private BarSubItem buttonGenerateMenu;
        private MyPanelControl loadingPanel;
        private MyLabelControl myLabelControl1;
        private BarButtonItem buttonPrint;
        private RibbonPageGroup ribbonPageGroup1;
        private System.Windows.Forms.Panel clientPanel;
        private MainFormOnePixelHorizontalSeparatorTop onePixelHorizontalSeparatorTop1;
        private BarSubItem designerBarSubItem;
        private BarCheckItem buttonDeveloperMode;
        private BarButtonItem buttonShowLayoutFolder;
        private BarButtonItem buttonDeveloperDocumentation;
        private BarButtonItem buttonCopyLayoutIntoProject;
        private BarButtonItem buttonCreateNewLayout;
        private BarButtonItem buttonExportArticleGroup;
        private BarButtonItem buttonShopConfiguration;
        private RibbonPage shopRibbonPage;
        private RibbonPageGroup ribbonPageGroup2;
        private BarButtonItem buttonShopArticles;
        private BarButtonItem buttonShopDiscounts;
        private BarButtonItem buttonShopTexts;
        private BarButtonItem buttonShopDashboard;
        private BarButtonItem buttonShopLegalEntities;
        private BarButtonItem buttonShopArticleAttributes;
        private BarSubItem buttonShopExtended;
        private BarButtonItem buttonShopValidate;
        private BarButtonItem buttonShopFill;
        private BarButtonItem buttonShopExportExcel;
        private BarButtonItem buttonShopExportFull;
        private BarButtonItem buttonRecycler;
        private BarButtonItem barButtonItem1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private BarSubItem buttonSnapshotsMenu;
        private BarButtonItem buttonSnapshots;
        private BarButtonItem buttonReminders;
        private BarButtonItem buttomColumnMode;
        private BarButtonItem buttonShowBuildPublishProtocol;
        private MyMainFormTreeFooterControl treeFooterPanel;
        private BarButtonItem buttonEinfuehrung;
        private BarCheckItem buttonWireframe1;
        private RibbonPageGroup ribbonPageGroup8;
        private RibbonPageGroup ribbonPageGroup9;
        private RibbonPageGroup ribbonPageGroup3;
        private BarCheckItem buttonWireframe2;
        private BarCheckItem buttonWireframe3;
        private BarCheckItem buttonWireframe4;
        private BarButtonItem buttonInternalLists;
        private BarButtonItem buttonCheckServerRequirements;

        #endregion

        #region LoggingControl

        /// <summary>
        /// Static, so it reads no form state and works only from its arguments. It picks a link
        /// target, falling back to the visible link text, then hands it to the shared special-link
        /// checker. The sender must be a Control, otherwise the cast throws InvalidCastException.
        /// </summary>
        private static void loggingControl_GlobalLinkClickedEx(object sender, NorvoFen.RuntimeGui.MiscControls.LinkClickedExEventArgs args)
        {
            string linkUrl = args.LinkUrl;

            // A link whose URL is null or empty, for example one that only carries a label, is
            // resolved by its text instead, so the checker always receives the better of the two
            // values.
            if (String.IsNullOrEmpty(linkUrl))
                linkUrl = args.LinkText;


            // The sending control and the mouse location are forwarded unchanged along with the
            // resolved link string.
            NorvoFen.Main.PageContent.Articles.Common.Creation.Impls.FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(linkUrl, (Control)sender, args.MouseLocation);
        }

        #endregion




        #region Handle Command Routing

        /// <summary>
        /// Works as a chain of independent checks where the first matching command wins. Each
        /// matched branch overwrites isEnabled and returns WasProcessed. An unknown command leaves
        /// the caller's isEnabled untouched and returns ContinueRouting. Because &amp;&amp;
        /// short-circuits, later conditions in a branch are evaluated only when the earlier ones
        /// pass.
        /// </summary>
        private UICommandResultInformation doCheckCommandEnabled(ref bool isEnabled, UICommand command)
        {
            // Fetched once per call from the host singleton, and every branch below reads its
            // flags from this same snapshot.
            AppCommandStateContext appState = AppHost.MainHost.Instance.CommonUIStateContext;

            // Editing web settings, editing CSS styles and configuring the project share one rule:
            // a project is loaded, the user is web master, and inline editing allows changes.
            if (command == AppCommandTypes.EditWebSettings)
            {
                isEnabled = appState.IsWebProjectLoaded && appState.IsWebMaster && appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ConfigureWebProjectCssStyles)
            {
                isEnabled = appState.IsWebProjectLoaded && appState.IsWebMaster && appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ConfigureWebProject)
            {
                isEnabled = appState.IsWebProjectLoaded && appState.IsWebMaster && appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }

            // Backups require the administrator role rather than web master, together with a
            // loaded project and inline editing that allows changes.
            if (command == AppCommandTypes.CreateBackup)
            {
                isEnabled = appState.IsWebProjectLoaded && appState.IsAdministrator && appState.InlineEditingAllowsChanges ;

                return UICommandResultInformation.WasProcessed;
            }

            // Same three conditions as the web-settings commands, in a different order; the result
            // is identical, only the evaluation order differs.
            if (command == AppCommandTypes.CheckAndApplyTemplateModification)
            {
                isEnabled = appState.InlineEditingAllowsChanges && appState.IsWebProjectLoaded && appState.IsWebMaster;

                return UICommandResultInformation.WasProcessed;
            }

            // The project is read only once the first five commands have been ruled out, since
            // those branches do not need it.
            var proj = AppHost.MainHost.Instance.Project;

            if (command == AppCommandTypes.ShowUserManagement)
            {
                // All five conditions must hold. For example, an administrator with the
                // UserManagement feature licensed is still denied when the project setting
                // UserManagementDisabled is true. If no project is loaded, the first test fails
                // and proj.SettingsGeneral is never read.
                isEnabled = appState.IsWebProjectLoaded && LicenseManager.Instance.HasFeature(FeatureTypes.UserManagement) && appState.IsAdministrator && !proj.SettingsGeneral.UserManagementDisabled && appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }


            // The build/publish protocol only needs a loaded project, with no role or editing
            // check.
            if (command == AppCommandTypes.ShowBuildPublishProtocol)
            {
                isEnabled = appState.IsWebProjectLoaded;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ConfigureLayout)
            {
                // The chain tests proj, then IsLoaded, then SettingsGeneral, then
                // AllowChangingOfLayout from left to right, so each member is dereferenced only
                // after the one before it has passed.
                isEnabled = appState.IsWebProjectLoaded && 
                            proj != null && 
                            proj.IsLoaded &&
                            proj.SettingsGeneral != null &&
                            proj.SettingsGeneral.AllowChangingOfLayout &&
                            appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }
            
            if (command == AppCommandTypes.Publish)
            {
                // Publish takes on the state of BuildAndPublishWebsiteSimple by asking the routing
                // engine. That command falls through this method to ContinueRouting, so its answer
                // comes from other routing targets.
                isEnabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildAndPublishWebsiteSimple);

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.PrintWebsite)
            {
                // Printing depends on the PrintPreview license feature and on editing being
                // allowed; it does not require a loaded project.
                isEnabled = LicenseManager.Instance.HasFeature(FeatureTypes.PrintPreview) && appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }
    
            if (command == AppCommandTypes.ToggleSpaltenansicht)
            {
                // Needs editing to be allowed and a project to be loaded, with no role
                // requirement.
                isEnabled = appState != null && appState.InlineEditingAllowsChanges && appState.IsWebProjectLoaded;

                return UICommandResultInformation.WasProcessed;
            }
            
            if (command == AppCommandTypes.OpenWebsite)
            {
                // If the controller is null, the null-conditional gives null, and null == true is
                // false, so the command stays disabled until a controller exists and reports idle.
                bool isIdle = BuildPublishUIController?.IsIdle == true;

                // Opening a website does not require a project to be loaded, only that editing is
                // allowed and no build or publish is running.
                isEnabled = appState.InlineEditingAllowsChanges && isIdle && appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }
            if (command == AppCommandTypes.DirectlyOpenWebsite)
            {
                bool isIdle = BuildPublishUIController?.IsIdle == true;

                // Uses the same rule as OpenWebsite.
                isEnabled = appState.InlineEditingAllowsChanges && isIdle && appState.InlineEditingAllowsChanges;
                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ShowFileManagement)
            {
                // File management, image management and opening the project folder each require
                // only a loaded project.
                isEnabled = appState.IsWebProjectLoaded;

                return UICommandResultInformation.WasProcessed;
            }
                
            if (command == AppCommandTypes.ShowImageManagement)
            {
                isEnabled = appState.IsWebProjectLoaded;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.OpenProjectFolderInWindowsFileExplorer)
            {
                isEnabled = appState.IsWebProjectLoaded;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.InternalLists)
            {
                // Uses the same idle and editing rule as OpenWebsite, so internal lists are
                // blocked while a build or publish runs.
                bool isIdle = BuildPublishUIController?.IsIdle == true;

                isEnabled = appState.InlineEditingAllowsChanges && isIdle && appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }


            if (command == AppCommandTypes.OnlineManual)
            {
                // The online manual is always enabled, whatever the project, role or license
                // state.
                isEnabled = true;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ShowAttributes)
            {
                // Same rule as the column-view toggle: editing is allowed and a project is loaded.
                isEnabled = appState != null && appState.InlineEditingAllowsChanges && appState.IsWebProjectLoaded;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ShowShopArticles)
            {

                // A new ShopSettingsController is built on every check just to read
                // WantOnlineShop. Thanks to short-circuiting, it is built only when a project is
                // loaded.
                var ctx = AppHost.MainHost.Instance.ShopContext;
                bool wantShop = appState.IsWebProjectLoaded && new NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary.ShopSettingsController(ctx).WantOnlineShop && appState.IsShopMaster;

                bool isIdle = BuildPublishUIController?.IsIdle == true;
                // For example, a shop master with the online shop switched on still gets false
                // while a build runs, because IsIdle is false.
                bool newValue = isIdle && wantShop;

                isEnabled = newValue;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ShowSearchFindForm)
            {
                isEnabled = appState != null && appState.InlineEditingAllowsChanges && appState.IsWebProjectLoaded;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ShowLicensingWizard)
            {
                // The licensing wizard only needs editing to be allowed, so it stays reachable
                // without a loaded project.
                isEnabled = appState.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.DeveloperLiveMode)
            {
                // Developer live mode ignores the inline editing state and needs only a loaded
                // project and the web master role.
                isEnabled = appState != null && appState.IsWebProjectLoaded && appState.IsWebMaster;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.ShowWidgets)
            {
                // Widgets need editing allowed, a loaded project and the web master role.
                isEnabled = appState.InlineEditingAllowsChanges && appState != null && appState.IsWebProjectLoaded && appState.IsWebMaster;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.OpenRecycler)
            {
                bool isIdle = BuildPublishUIController?.IsIdle == true;
                // The recycler combines three requirements: editing allowed, build/publish idle,
                // and a project loaded.
                isEnabled = appState.InlineEditingAllowsChanges && isIdle && appState.IsWebProjectLoaded;

                return UICommandResultInformation.WasProcessed;
            }

            if (command == AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer)
            {
                // The web master of a loaded project gets access unless this is not a manufacturer
                // installation and the layout is missing or system-scoped. Trace: on a
                // manufacturer installation the inner expression is false, its negation is true,
                // and the layout is not consulted. Otherwise a project-scoped layout gives
                // enabled, while a null or System-scoped layout gives disabled. GetLayout(false)
                // may be called twice.
                isEnabled = appState != null && appState.IsWebProjectLoaded && appState.IsWebMaster &&
                            !(LicenseManager.Instance.IsManufacturerInstallation == false &&
                              (proj.GetLayout(false) == null ||
                               proj.GetLayout(false)?.Scope == NorvoFen.RuntimeBusinessLogic.Layouts.Scopes.FolderScope.System));

                return UICommandResultInformation.WasProcessed;
            }

        

            // Any command not listed above is left for the next routing target, and isEnabled
            // keeps whatever value the caller passed in.
            return UICommandResultInformation.ContinueRouting;
        }

        /// <summary>
        /// Explicit interface implementation, callable only through an IUICommandRoutingTarget
        /// reference. The args parameter is not passed on, so enablement here depends only on the
        /// command and the current application state.
        /// </summary>
        UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
        {
            return doCheckCommandEnabled(ref isEnabled, command);
        }

        #endregion
    }

}
