/*
 * Handles the main window's ribbon and menu clicks, runs the cumulated background-update flow, and
 * reacts to the web project's load, closing and closed events. Most click handlers either send an
 * AppCommandTypes value through UICommandRoutingEngine.Current or call a static UI controller.
 * Menu GetItemData handlers recompute visibility each time a menu opens, partly from the modifier
 * keys held at that moment. Manual and automatic update checks both go through
 * coreStartCumulatedBackgroundUpdate, which allows one run at a time through
 * _isRunningUpdateCheck; that flag is cleared only by the finish callback built in
 * getManuallyCumulatedUpdateAction. The load handler sets up the UI on the UI thread and closes
 * the project again if that fails, and the closing and closed handlers release locks, clear
 * controls and stop the keep-alive timer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using HttpServer;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using SinKien.IBAN4Net;
using ZetaAsync;
using TellaRa;
using EldaFen;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Specialized;
using NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;
using NorvoFen.ExtendedControls.ExternalResourcesBase;
using NorvoFen.ImageEditing.UI;
using NorvoFen.ImageEditing.UIFull;
using NorvoFen.LicensingV16.Definitions;
using NorvoFen.LicensingV16.LowLevelWin;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup;
using NorvoFen.Main.BuildPublish.LeftBottom;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Colors;
using NorvoFen.Main.ColorSaving;
using NorvoFen.Main.Dependency;
using NorvoFen.Main.DesignerNamespace;
using NorvoFen.Main.Dialogs;
using NorvoFen.Main.DocumentationLinks;
using NorvoFen.Main.IconQuerying;
using NorvoFen.Main.ImageUtilities;
using NorvoFen.Main.IO.TargetOpening;
using NorvoFen.Main.Layout;
using NorvoFen.Main.Layout.Copy;
using NorvoFen.Main.Layout.Create;
using NorvoFen.Main.Layout.Designer.InstantBackgroundInstalling;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.Main.Layout.DeveloperMode.EmptyStart;
using NorvoFen.Main.Layout.DeveloperMode.StateManagement.Toolbar;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Layout.LayoutDesigner.Main.FormControllers;
using NorvoFen.Main.Layout.LayoutModifiers;
using NorvoFen.Main.Layout.PageTemplates.Apply;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.MainWindow.FirstStartIntroduction;
using NorvoFen.Main.Main.MainWindow.MainOperationProcedures;
using NorvoFen.Main.Main.MainWindow.Operations.EditLayout;
using NorvoFen.Main.Main.MainWindow.Operations.EditProject;
using NorvoFen.Main.Main.MainWindow.ShellControllers;
using NorvoFen.Main.Main.RightAreaSection.General;
using NorvoFen.Main.Main.RightPreviewing;
using NorvoFen.Main.Main.RightPreviewing.ExplicitDebug;
using NorvoFen.Main.Main.RightPreviewing.GeneratingPagePreview;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.ShopEditing;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp;
using NorvoFen.Main.PageContent.Articles;
using NorvoFen.Main.PageContent.Articles.Edit;
using NorvoFen.Main.PageContent.Articles.Grouping;
using NorvoFen.Main.PageContent.Articles.Styles.Overview;
using NorvoFen.Main.PageContent.Articles.Views;
using NorvoFen.Main.PageContent.BoundFiles;
using NorvoFen.Main.PageContent.Cooking;
using NorvoFen.Main.PageContent.Cooking.SideBar.StatusBarPart;
using NorvoFen.Main.PageContent.HtmlEditing.ShowEditorForm;
using NorvoFen.Main.PageContent.ImportDestination.MangedExport.ImportBriefCasting;
using NorvoFen.Main.PageContent.InlineEditing;
using NorvoFen.Main.PageContent.MetaData.LayoutBased;
using NorvoFen.Main.Snapshots;
using NorvoFen.Main.Pages.Icons.Nesting;
using NorvoFen.Main.Pages.Opening;
using NorvoFen.Main.Pages.Plugins;
using NorvoFen.Main.PageSession;
using NorvoFen.Main.Preview.MetaInfo;
using NorvoFen.Main.Project;
using NorvoFen.Main.Project.Creation;
using NorvoFen.Main.Project.PassWorking.Security;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.Main.Project.PublishingSettings.Commenting;
using NorvoFen.Main.Project.PublishingSettings.CommonPublishTasks;
using NorvoFen.Main.Project.PublishingSettings.Ftp;
using NorvoFen.Main.Project.PublishingSettings.SSL;
using NorvoFen.Main.Project.PublishingSettings.SSL.Crt;
using NorvoFen.Main.Project.SearchEngine;
using NorvoFen.Main.Project.SearchEngine.Accessing;
using NorvoFen.Main.Project.SearchEngine.Configurating;
using NorvoFen.Main.Project.Settings.InternalLists;
using NorvoFen.Main.Project.Settings.LayoutManagement;
using NorvoFen.Main.Project.Settings.Pictures;
using NorvoFen.Main.Project.SiteMap;
using NorvoFen.Main.Project.TimePlanning;
using NorvoFen.Main.Project.TimePlanning.Notifying;
using NorvoFen.Main.Project.WidgetSearching;
using NorvoFen.Main.Project.Wireframe.Attach;
using NorvoFen.Main.Project.Wireframe.Views;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Recycler;
using NorvoFen.Main.Settings.COG.Configurationg;
using NorvoFen.Main.Settings.Menu;
using NorvoFen.Main.Shop;
using NorvoFen.Main.Shop.Admin;
using NorvoFen.Main.Shop.Import.MultiArticle;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.Animgifs;
using NorvoFen.Main.Tools.Idle;
using NorvoFen.Main.Tools.Idle.Contexting;
using NorvoFen.Main.Tools.SendMailing;
using NorvoFen.Main.Tools.Social;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.Widgets.Compile;
using NorvoFen.Main.Widgets.Configuring;
using NorvoFen.Main.Widgets.EditHost.Recommendation;
using NorvoFen.Main.Widgets.Receipts;
using NorvoFen.Main.Widgets.Release;
using NorvoFen.Main.WidgetTypes;
using NorvoFen.Main.WidgetTypes.Driveher;
using NorvoFen.Main.WizardProc;
using NorvoFen.Main.WizardProc.Pictures;
using NorvoFen.Main.Workspaces;
using NorvoFen.RuntimeApp;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.CoreTools.CanCloseQuerying;
using NorvoFen.RuntimeBase.FavoritePages;
using NorvoFen.RuntimeBase.PageID;
using NorvoFen.RuntimeBase.Paths;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Avatars;
using NorvoFen.RuntimeBusinessLogic.Backups;
using NorvoFen.RuntimeBusinessLogic.BoundFiles.Integrity;
using NorvoFen.RuntimeBusinessLogic.Cooking;
using NorvoFen.RuntimeBusinessLogic.Cooking.FormProcessing;
using NorvoFen.RuntimeBusinessLogic.Cooking.FormProcessing.FileUploading;
using NorvoFen.RuntimeBusinessLogic.Cooking.FormProcessing.FileUploading.UploadingManagement;
using NorvoFen.RuntimeBusinessLogic.Cooking.FormProcessing.FormBinding;
using NorvoFen.RuntimeBusinessLogic.Cooking.FormProcessing.FormSaving;
using NorvoFen.RuntimeBusinessLogic.DataModel;
using NorvoFen.RuntimeBusinessLogic.DataModel.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Hints;
using NorvoFen.RuntimeBusinessLogic.Http;
using NorvoFen.RuntimeBusinessLogic.Http.Download;
using NorvoFen.RuntimeBusinessLogic.Http.Upload;
using NorvoFen.RuntimeBusinessLogic.Http.Upload.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.IconQuerying;
using NorvoFen.RuntimeBusinessLogic.Layouts;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Licensing;
using NorvoFen.RuntimeBusinessLogic.ListItems;
using NorvoFen.RuntimeBusinessLogic.ListItems.QueryingAndAssigning;
using NorvoFen.RuntimeBusinessLogic.ListItems.Search;
using NorvoFen.RuntimeBusinessLogic.Pages;
using NorvoFen.RuntimeBusinessLogic.PagingAndOrdering;
using NorvoFen.RuntimeBusinessLogic.Plugins;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Preview.ExplicitDebug;
using NorvoFen.RuntimeBusinessLogic.Preview.MetaInfo;
using NorvoFen.RuntimeBusinessLogic.Pro;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using NorvoFen.RuntimeBusinessLogic.Publishing.SSL;
using NorvoFen.RuntimeBusinessLogic.Publishing.SSL.Crt;
using NorvoFen.RuntimeBusinessLogic.Search;
using NorvoFen.RuntimeBusinessLogic.SearchEngine;
using NorvoFen.RuntimeBusinessLogic.SearchEngine.Configurating;
using NorvoFen.RuntimeBusinessLogic.Security;
using NorvoFen.RuntimeBusinessLogic.Shops;
using NorvoFen.RuntimeBusinessLogic.Shops.Access;
using NorvoFen.RuntimeBusinessLogic.Shops.Business.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Shops.Business.Publishing;
using NorvoFen.RuntimeBusinessLogic.Shops.Database;
using NorvoFen.RuntimeBusinessLogic.Shops.Database.AttributeSets;
using NorvoFen.RuntimeBusinessLogic.Shops.Database.Business;
using NorvoFen.RuntimeBusinessLogic.Themes;
using NorvoFen.RuntimeBusinessLogic.Trackings;
using NorvoFen.RuntimeBusinessLogic.Trackings.Admin;
using NorvoFen.RuntimeBusinessLogic.Trackings.Analyzing;
using NorvoFen.RuntimeBusinessLogic.Trackings.Geo;
using NorvoFen.RuntimeBusinessLogic.VCardUtilities;
using NorvoFen.RuntimeBusinessLogic.Versioning;
using NorvoFen.RuntimeBusinessLogic.Wapps;
using NorvoFen.RuntimeBusinessLogic.Wapps.XslWapp;
using NorvoFen.RuntimeBusinessLogic.Webbing.AttachableWidget;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.WebProtocolHosting.Ssl;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.RuntimeGui.Workers;
using TordaLor.ClientRuntime;
using TordaLor.ClientRuntime.IO.Accessing;
using TordaLor.Interface;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.ObjectModel;
using Zeta.VoyagerLibrary.Core.Internationalization.AutoKeyTranslation;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Progress;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.Email;
using Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.Misc;
using Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.Progress;
using Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.SaveFile;
using Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.Selection;
using Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.TimeRecorder;
using ZetaShortPaths;
using NorvoFen.Main.Main.RightPreviewing.WebPreviewController;
using Image = System.Drawing.Image;
using System.Threading.Tasks;
using DevExpress.XtraVerticalGrid;
using QuickUploader.WebApiAccessor;
using NorvoFen.Main.Layout.DeveloperMode.Helper;
using NorvoFen.Main.Layout.DeveloperMode.StateManagement.Switch;
using NorvoFen.Main.PageContent.Articles.Overview;
using NorvoFen.Main.PageContent.Articles.Styles;
using NorvoFen.Main.Updating;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.Main.Layout.StateManagement.Pooling;

namespace NorvoFen.Main.Main.MainWindow.Core
{
    public partial class MainForm : DevExpressXtraFormBase, IUICommandRoutingTarget, IIdleQueueProcessor
    {
        private void showWebsiteNewOrLoadDialog(bool directlyOpen)
        {
            // Routed command idle processing is paused for as long as the modal wizard is open,
            // and resumes when the pauser is disposed.
            using (new NorvoFen.Main.CommandRouting.Core.UICommandRoutingIdlePauser())
            {
                using (CreateNewWebsiteWizardForm3 createNewWebsiteWizardForm3 = new CreateNewWebsiteWizardForm3())
                {
                    // The wizard receives a loader delegate that wraps the synchronous LoadProject
                    // result in a completed task, so any project it opens goes through the same
                    // load path as the main window. When directlyOpen is true, the wizard starts
                    // in its file-open mode instead of the default mode.
                    createNewWebsiteWizardForm3.Initialize((owner, path, overlay) => Task.FromResult(this.LoadProject(owner, path, overlay)), directlyOpen ? NewWebsiteWizard3OpenMode.FileOpenDialog : NewWebsiteWizard3OpenMode.Default);
                    // Reset before showing the dialog, so a cancelled wizard leaves the flag
                    // false. It only takes the wizard's WasImport value when the user confirms
                    // with OK.
                    this.WantNotifyImport = false;
                    if (createNewWebsiteWizardForm3.ShowDialog(this) == DialogResult.OK)
                    {
                        this.WantNotifyImport = createNewWebsiteWizardForm3.WasImport;
                        // The current project is unloaded before the chosen path is loaded, so
                        // only one project is open at a time.
                        this.unloadProject();
                        this.LoadProject(this, createNewWebsiteWizardForm3.ProjectFileOrFolderPath, null);
                        // On the first start only, a RestoreLastProject startup setting is changed
                        // to OpenProjectDialog. Any other setting is kept unchanged.
                        if (SeoReleatedStatistics.Instance.IsFirstStart)
                        {
                            if (MainHost.Instance.RuntimeBaseConfiguration.StartupBehaviour == StartupBehaviour.RestoreLastProject)
                            {
                                MainHost.Instance.RuntimeBaseConfiguration.StartupBehaviour = StartupBehaviour.OpenProjectDialog;
                            }
                        }
                    }
                }
            }
        }

        private void licensingToolStripMenuItem_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Going through the routing engine lets it decide whether the command may run now,
            // rather than this handler deciding.
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowLicensingWizard);
        }

        private void buttonDeveloperMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.DeveloperLiveMode);
        }

        private void designerBarSubItem_GetItemData(object sender, EventArgs e)
        {
            // Runs each time the designer submenu opens, so the checked state and the visibility
            // of the items follow the current developer mode and layout.
            this.buttonDeveloperMode.Checked = DeveloperModeSwitchController.IsDeveloperModeActive;
            var webProjectLoaded = MainHost.Instance.Project;
            var currentLayout = WebProjectLayoutAndVariantExtensions.GetLayout(webProjectLoaded, false);
            // The copy-layout item is shown only when the current layout can be copied locally
            // into the loaded project.
            bool isShowCopyLayoutIntoProject = LayoutDesignerLayoutAndVariantSelectController.CanCopyLayoutLocally(currentLayout, webProjectLoaded);
            buttonCopyLayoutIntoProject.SetVisible(isShowCopyLayoutIntoProject);
            if (isShowCopyLayoutIntoProject)
            {
                // On the first opening, the designer caption is stored in Tag as a format string,
                // and every later opening formats from Tag. For example, a caption "Copy {0}" with
                // layout "Blue" becomes "Copy Blue". Without the Tag cache, the second opening
                // would format "Copy Blue", which has no placeholder left.
                string captionFormat = (string)(this.buttonCopyLayoutIntoProject.Tag ?? (this.buttonCopyLayoutIntoProject.Tag = this.buttonCopyLayoutIntoProject.Caption));
                this.buttonCopyLayoutIntoProject.Caption = string.Format(captionFormat, currentLayout.Name);
            }
            // HasFlag tests only the Control bit, so the hidden item also appears when Ctrl is
            // held together with Shift or Alt while the menu opens.
            this.editArticleStylesToolStripMenuItem.SetVisible((Control.ModifierKeys).HasFlag(Keys.Control));
        }

        private void buttonShowLayoutFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer);
        }

        private void buttonDeveloperDocumentation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Handled by the host's online command mechanism under the key "devdoc", with no
            // argument.
            MainHost.Instance.ExecuteOnlineCommand("devdoc", null);
        }

        private void buttonCopyLayoutIntoProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Copies into the project held by MainHost at click time, with this form as the owner.
            LayoutToLocalProjectCopyUIController.CopyLayoutToProject(this, MainHost.Instance.Project);
        }

        private void buttonCreateNewLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            HighLevelLayoutCreationController.CreateNewLayout();
        }

        private void buttonExportArticleGroup_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Exports the group at the page currently selected in the tree. The UI state is
            // refreshed afterwards because the export may change what the ribbon should show.
            ArticleGroupExportController.Export(this, this.PageTreeControl.TreeView.SelectedPageID);
            this.PerformUpdateUI(null);
        }

        private void buttonShopArticles_ItemClick(object sender, ItemClickEventArgs e)
        {
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ShowShopArticles);
        }

        /// <summary>
        /// Every shop button below maps one to one onto a static EditShopController call, with no
        /// check of project state in this handler.
        /// </summary>
        private void buttonShopDiscounts_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ShowShopDiscounts();
        }

        private void buttonShopConfiguration_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ShowShopConfiguration();
        }

        private void buttonShopTexts_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ShowShopTexts();
        }

        private void buttonShopDashboard_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ShowDashboard();
        }

        private void buttonShopLegalEntities_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ShowLegalEntities();
        }

        private void buttonShopArticleAttributes_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ShowArticleAttributeSets();
        }

        private void buttonShopValidate_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ValidateShop();
        }

        private void buttonShopFill_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes true to ActivateShop, the only argument this handler uses.
            EditShopController.ActivateShop(true);
        }

        private void buttonShopExportExcel_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ExportExcelData();
        }

        private void buttonShopExportFull_ItemClick(object sender, ItemClickEventArgs e)
        {
            EditShopController.ExportFullLocalShop();
        }

        private void buttonRecycler_ItemClick(object sender, ItemClickEventArgs e)
        {
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.OpenRecycler);
        }

        private void barButtonItem1_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The DevTools window opens only when the preview control exists, is visible, and
            // reports that it can show DevTools. Otherwise the click has no effect.
            PreviewInlineEditingCefUserControl previewControlCef = this.AreaTabControl.PreviewControl;
            if (previewControlCef != null && previewControlCef.Visible && previewControlCef.CanExecuteShowDevTools)
            {
                previewControlCef.ShowDevTools();
            }
        }

        private void pageTreeHeaderBoxPanelEnabler_OnNeedShowContextMenu(object sender, MainHeaderBoxPanelEnablerNeedShowContextMenuEventArgs e)
        {
            // The header panel's context menu and default action are ignored while no web project
            // is loaded, since both act on the project's page tree.
            if (MainHost.Instance.CommonUIStateContext.IsWebProjectLoaded)
            {
                this.pageTreeControl.ShowMenuForHeaderPanel(e.ContextMenuScreenLocation);
            }
        }

        private void pageTreeHeaderBoxPanelEnabler_OnNeedDoDefaultAction(object sender, MainHeaderBoxPanelEnablerNeedDoDefaultActionEventArgs e)
        {
            if (MainHost.Instance.CommonUIStateContext.IsWebProjectLoaded)
            {
                this.pageTreeControl.DoDefaultActionForHeaderPanel();
            }
        }

        private void buttonSnapshots_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The snapshot dialog calls back with the chosen file path and whether a rebuild is
            // wanted. A full website build is started only when LoadProject returns true and
            // wantRebuild is true.
            SnapshotUIController.ShowSnapshots(this, (filePath, wantRebuild) => {
                if (this.LoadProject(this, filePath, null) & wantRebuild)
                {
                    UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteComplete);
                }
            });
        }

        private void buttonReminders_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The text describes the action handed to showOnMainPage, which runs
            // TimePlanningUIController.ShowAll in the main page's context.
            showOnMainPage("Erinnerungen anzeigen.", TimePlanningUIController.ShowAll);
        }

        private void buttomColumnMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.ToggleSpaltenansicht);
        }

        private void treeFooterPanel_AddButtonClick(object sender, EventArgs e)
        {
            // Adds the new page at the root level of the page tree, whatever is selected.
            this.pageTreeControl.AddNewPageToRoot();
        }

        private void buttonEinfuehrung_ItemClick(object sender, ItemClickEventArgs e)
        {
            FirstStartIntroductionHelper.DoShowDialog();
        }

        private void buttonWireframe_ItemClick(object sender, ItemClickEventArgs e)
        {
            // After toggling, the button state is updated from the new preview visibility so the
            // ribbon matches what is shown.
            new EditProjectController(this).TogglePreviewVisibility();
            updatePreviewButtonState();
        }

        private void buttonInternalLists_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Modal, and disposed as soon as the dialog closes.
            using (InternalListsAndQueuesForm internalListsAndQueuesForm = new InternalListsAndQueuesForm())
            {
                internalListsAndQueuesForm.ShowDialog(this);
            }
        }

        private void buttonPublishMenu_GetItemData(object sender, EventArgs e)
        {
            // Read while the publish menu opens, so the hidden item depends on the keys held at
            // that moment.
            var currentModifiers = Control.ModifierKeys;
            // Requires exactly Shift or exactly Ctrl. Ctrl+Shift together does not equal either
            // value, so the configurable build item stays hidden in that case, unlike the HasFlag
            // test in the designer menu.
            bool showBuildConfigurable = 
                currentModifiers == Keys.Shift || currentModifiers == Keys.Control;
            this.generateAndPublishWebsiteConfigurableToolStripMenuItem.SetVisible(showBuildConfigurable);
            
            // Enabled state and visibility are both taken from whether the configured publishing
            // server supports the requirements check.
            bool showCheckServerRequirements = MainHost.Instance.Project.SettingsPublishing.PublishingServer.CanCheckServerRequirements();
            this.buttonCheckServerRequirements.Enabled = showCheckServerRequirements;
            this.buttonCheckServerRequirements.SetVisible(showCheckServerRequirements);
        }

        private void buttonCheckServerRequirements_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Filled by the worker and read in RunWorkerCompleted. It stays null if the check is
            // cancelled before CheckCapabilities returns.
            WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[] items = null;
            BackgroundWorkerLongProgressGuiParameters backUpProgressGuiParameters = new()
            {
                OwnerForm = MainHost.GetIntelligentActiveForm(),
                Worker = (sender, _) => {
                    // A cancellation is swallowed here, so completion still runs and HandleResult
                    // receives whatever items holds at that point.
                    try
                    {
                        items = HighLevelWebServerCapabilitiesTester.CheckCapabilities(MainHost.Instance.Project, this);
                    }
                    catch (OperationCanceledException) { }

                    return Task.CompletedTask;
                },
                RunWorkerCompleted = (_, _) => {
                    HighLevelWebServerCapabilitiesTester.HandleResult(items, this);
                },
                Text = "Prüfe Serveranforderungen.",
                CancellationMode = BackgroundWorkerLongProgressCancellationMode.CancelBackgroundWorker,
            };
            // All work is supplied through the parameters object, and the block body itself is
            // empty. The progress GUI is constructed with them and disposed when the block ends.
            using (var backUpProgressGui = new BackgroundWorkerLongProgressGui(backUpProgressGuiParameters))
            {
            }
        }

        private void ManuallyRunCumulatedBackgroundUpdate()
        {
            // update checking and downloading
            InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected("Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
            // Both checks run on the calling thread before any work is queued, and either may
            // throw with the given message. When that happens, no update check starts.
            InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable("Für die Update-Prüfung müssen Sie mit dem Internet verbunden sein.", true, false);
            var currentWebProject = MainHost.Instance.Project;
            // A null path means no project is loaded. The update then runs without a web project
            // to update.
            var webProjectFileOrFolderPath = currentWebProject.IsLoaded ? new ZspFileOrDirectoryInfo(currentWebProject.BaseFolderPath) : null;
            FinishedCumulatedUpdateInfo finishInfo = null;
            // The action runs only if coreStartCumulatedBackgroundUpdate lets it through. When
            // another check is running or the program update check has not finished, this method
            // does nothing after the connectivity checks.
            this.coreStartCumulatedBackgroundUpdate(new Action(() => {
                BackgroundWorkerLongProgressGuiParameters backUpProgressGuiParameters = new()
                {
                    OwnerForm = this,
                    CancellationMode = BackgroundWorkerLongProgressCancellationMode.None,
                    Worker = (object sender, DoWorkEventArgs _) =>
                    {
                        var bgw = ((BackgroundWorker)sender);
                        // The culture is applied on the worker thread before any update code runs
                        // there, as the queued automatic variant also does.
                        MainHost.Instance.ApplyCulture();
                        // force is true for the manual run, so the update check is made even where
                        // the automatic check would not make one.
                        finishInfo = this.getManuallyCumulatedUpdateAction(webProjectFileOrFolderPath, true, bgw.GetCancelable())();
                        return Task.CompletedTask;
                    },
                    RunWorkerCompleted = (_, _) =>
                    {
                        // The "latest version" message appears only when a finish result exists
                        // and reports that nothing was updated. A null result shows nothing.
                        if (finishInfo is not null && !finishInfo.DidUpdateSomething)
                        {
                            MainHost.Instance.MessageBoxShow(
                                MainHost.GetIntelligentActiveForm(),
                                Properties.Resources.Str_ProgramUpdateChecker_HavingLatestVersion,
                                RuntimeBaseConfiguration.ApplicationTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information,
                                MessageBoxDefaultButton.Button1);
                        }
                    },
                    Text = "Prüfe auf Updates…",
                };
                using (var backUpProgressGui = new BackgroundWorkerLongProgressGui(backUpProgressGuiParameters))
                {
                }
            }));
        }

        private static void highLevelCheckDownloadLayout()
        {
            // A layout download is attempted only when the project's layout is incomplete, and a
            // proxy connection is ensured first.
            if (IncompleteLayoutHelper.IsLayoutIncomplete(MainHost.Instance.Project))
            {
                ProxyEnsurer.EnsureProxyConnected("Für den Layout-Download müssen Sie mit dem Internet verbunden sein.", true);
                LayoutDownloadUIController.CheckDownloadLayout(MainHost.Instance.Project, null, true);
            }
        }


        private void startCumulatedBackgroundUpdate(ZspFileOrDirectoryInfo webProjectFileOrFolderPath)
        {
            // Runs automatically only when a project path was passed and the persisted
            // "PerformCumulatedBackgroundUpdate" value is true. true is the fallback passed to
            // ToBoolean.
            bool shouldPerformCumulatedBackgroundUpdate = webProjectFileOrFolderPath is not null && PersistanceHelper.RestoreValue("PerformCumulatedBackgroundUpdate").ToBoolean(true);
            if (shouldPerformCumulatedBackgroundUpdate)
            {
                this.coreStartCumulatedBackgroundUpdate(new Action(delegate {
                    // Queued at the lowest thread-pool priority, so it runs after other pending
                    // work, without a progress window and without forcing the check.
                    ThreadPoolManager.Instance.QueueWorkItem("Cumulated update checking and applying.", (_) => {
                        MainHost.Instance?.ApplyCulture();
                        // The Cancelable returns Cancel once the host is exiting and Continue
                        // otherwise, so a running update can stop during shutdown.
                        this.getManuallyCumulatedUpdateAction

                        (webProjectFileOrFolderPath, false, new Cancelable(((object _) => MainHost.Instance.IsExiting ? CancelMode.Cancel : CancelMode.Continue))

                        )();
                    }, ThreadQueueWorkItemPriority.Lowest);
                }));
            }
        }

        private void coreStartCumulatedBackgroundUpdate(Action innerWorker)
        {
            // Acts as the single gate for both update paths. innerWorker runs only when no check
            // is running and the program update check has finished. In any other case the call is
            // dropped, not queued.
            if (!this._isRunningUpdateCheck)
            {
                if (this._programUpdateCheckDidFinish)
                {
                    // Set before innerWorker runs. Only the ActionAfterFinished callback in
                    // getManuallyCumulatedUpdateAction clears it, so a run whose callback never
                    // fires blocks every later check.
                    this._isRunningUpdateCheck = true;
                    innerWorker();
                }
            }
        }

        private Func<FinishedCumulatedUpdateInfo> getManuallyCumulatedUpdateAction(ZspFileOrDirectoryInfo webProjectFileOrFolderPath, bool force, Cancelable cancelable)
        {
            // Builds the update step without running it. Callers invoke the returned delegate on
            // their own worker thread.
            return new Func<FinishedCumulatedUpdateInfo>(delegate {
                FinishedCumulatedUpdateInfo finishInfo = null;
                // Both the forced manual run and the automatic run pass through this call. The
                // results reach this code only through ActionAfterFinished.
                CumulatedDownloadController.CheckPerformUpdate(new CumulatedUpdateInputInfo()
                {
                    Cancelable = cancelable,
                    ForceUpdateCheck = force,
                    WebProjectFileOrFolderPath = webProjectFileOrFolderPath,
                    ActionAfterFinished = new Action<FinishedCumulatedUpdateInfo>(info =>
                    {
                        // Cleared first in the callback, so a new check can start even if one of
                        // the follow-up steps below throws.
                        _isRunningUpdateCheck = false;
                        finishInfo = info;
                        if (info.DidUpdateSomething)
                        {
                            // The alert is posted to the UI thread because this callback may run
                            // on a worker thread. Exceptions in the posted action are handled by
                            // the posting helper.
                            FormHelper.InvokeOnUiThread(this, InvokeMode.PostWithExceptionSafe, () =>
                            {
                                new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BackgroundUpdates);
                            });
                        }
                        // Updated template files are applied only if a project is loaded when the
                        // callback runs. That project may differ from the one whose path was
                        // passed in.
                        if (info.NeedApplyLayout)
                        {
                            var currentWebProject = MainHost.Instance.Project;
                            if (currentWebProject.IsLoaded)
                            {
                                LayoutEditingUIController.HighLevelApplyTemplateModificationsToWebProject(
                                    currentWebProject,
                                    false,
                                    "Dateien wurde vom NorvoFen-Backend-Server aktualisiert.");
                            }
                        }
                        if (info.MustRebuild)
                        {
                            // Only records that a rebuild is needed. It does not start one.
                            WidgetDownloadController.NotifyNeedRebuildWebsite("Notifying to need rebuild website after cumulated update downloading.");
                        }
                    })
                });

                // Returns the value the callback stored before CheckPerformUpdate returned. It is
                // null if the callback had not run by then.
                return finishInfo;
            });

        }

        private void unloadProject()
        {
            // The shared unload step used before another project is loaded from the new-or-open
            // wizard.
            this.CloseWebProject(false, true);
        }

        private void webProject_Loaded(object sender, EventArgs e)
        {
            // Runs on the thread that raised the event, before any UI work is marshalled, so a
            // missing layout is downloaded before the UI is filled.
            highLevelCheckDownloadLayout();
            // Tells the preview control that its next URL load is the first one for a newly loaded
            // project.
            PreviewInlineEditingCefUserControl.IsFirstLoadUrlInNewProject = true;
            FormHelper.InvokeOnUiThread(this, InvokeMode.ExceptionBlocking, () => {
                try
                {
                    var webProject = (WebProject)sender;
                    // Throws if the project has no data querier, which sends control to the catch
                    // block and closes the project.
                    webProject?.CheckThrowHasDataQuerier();
                    // Page URLs are looked up against both the internal and the external preview
                    // base URLs, so both must be known before the tree and preview use the lookup.
                    this.PageUrlLookup.InitializeAndRefill(
                        webProject,
                        MainHost.Instance.InternalPreviewBaseFullAbsoluteUrl,
                        MainHost.Instance.ExternalPreviewBaseFullAbsoluteUrl);
                    // For example, a project titled "Shop" gives a window title of "Shop – "
                    // followed by the application title with the edition appended.
                    this.Text = webProject.SettingsGeneral.Title + " – " + appendEdition(RuntimeBaseConfiguration.ApplicationTitle);
                    if (this._needInvalidateAllPageCodes)
                    {
                        // When the invalidate flag is set, every page is marked dirty for all
                        // protocols, so the next build regenerates all of them.
                        webProject.DependencyManager.SetAllPagesDirty(
                            "Web-Projekt wurde geladen und alle Seiten sollen erzwungen neu erstellt werden.",
                            PageSetDirtyMode.AllProtocols);
                    }
                    // Command states are re-evaluated now that a project is loaded. The tree then
                    // gets its header before it is filled, and receives focus so routed commands
                    // target it.
                    UICommandRoutingEngine.Current.NotifyStateDirty();
                    this.pageTreeControl.SetHeader(this.myWebsiteHeaderBoxPanel);
                    this.pageTreeControl.TreeView.Fill(this.myWebsiteHeaderBoxPanel);
                    UICommandRoutingEngine.Current.SetCurrentFocusedControl(this.pageTreeControl);
                    // The timer runs whenever keep-alives, cloud mode or project-lock mode is on,
                    // but keep-alive activity is switched on only in the first case. For example,
                    // an interval of 30 seconds gives 30000 ms after the int cast.
                    if (webProject.KeepAliveManager.WantUseKeepAlives || webProject.CloudManager.IsCloudMode || webProject.ProjectLockManager.IsProjectLockMode)
                    {
                        if (webProject.KeepAliveManager.WantUseKeepAlives)
                        {
                            webProject.KeepAliveManager.IsKeepAliveActive = true;
                        }
                        this.keepAliveTimer.Interval = (int)webProject.KeepAliveManager.KeepAliveInterval.TotalMilliseconds;
                        this.keepAliveTimer.Start();
                    }
                    // Both lock managers check the write lock after the timer is set up, whatever
                    // mode produced the timer.
                    webProject.CloudManager.CheckWriteLock();
                    webProject.ProjectLockManager.CheckWriteLock();

                    this.pageTreeControl.NotifyPageChangedAfterProjectLoaded();

                    SetEnableMainPageHeaderPanel();
                    webProject.WidgetSelectionCacheManager.Refill(false);

                    MainFormDeveloperModeHelper.CheckShowHide();
                    ArticleStylesForm.RefreshIfOpen();
                    // Old recycler entries are cleaned up and time planning is checked on every
                    // project load.
                    MainRecyclerController.CleanupOldEntries(webProject);

                    TimePlanningController.EnsureCorrectlySetUp(webProject, null);

                    new OnPageEditingScriptCommunicatonImplementation(null, null).EnsureWebFonts();


                    // Final refresh, after all state above has been set, so the ribbon reflects
                    // the loaded project.
                    this.PerformUpdateUI(null);
                }
                catch (Exception ex)
                {
                    // Any failure during UI setup is logged, the preview's loading panel is
                    // hidden, the project is closed if it is still loaded with a data querier, and
                    // the exception is rethrown to the caller.
                    LogCentral.SafeLogError(ex, "Caught exception after loading web project. Closing again.");
                    FormHelper.InvokeOnUiThread(this, InvokeMode.ExceptionBlocking, () =>
                    {
                        this.AreaTabControl?.PreviewControl.HideLoadingPanel();
                    });
                    var webProject = (WebProject)sender;
                    if (webProject is not null && webProject.IsLoaded && webProject.HasDataQuerier)
                    {
                        webProject.Close(WaitFinishedInfo.All, false);
                    }
                    throw;
                }
            });
        }

        private void webProject_Closing(object sender, EventArgs e)
        {
            // Cleanup order on closing: developer mode and the notification bars first, then each
            // lock manager releases its own lock, then the main controls are cleared on the UI
            // thread. The URL lookup is cleared last.
            var webProject = (WebProject)sender;
            DeveloperModeMainManager.Instance.Shutdown(true);
            MainFormDeveloperModeHelper.HideDeveloperModeNotifyBar();
            // Hiding the bar shows no toast.
            HighLevelBackupController backupController = new HighLevelBackupController(null, MainHost.Instance, MainHost.Instance, MainHost.Instance.Project);
            // The backup controller is built from the host's current project, not from the sender,
            // only to hide its bar.
            backupController.HideBackupNotificationBar();
            webProject.CloudManager.ReleaseOwnLock();
            webProject.ProjectLockManager.ReleaseOwnLock();
            // Throws if project monitoring is not paused, which stops the closing steps that
            // follow.
            webProject.CheckThrowTbbProjectMonitoringPaused();

            FormHelper.InvokeOnUiThread(this, InvokeMode.ExceptionBlocking, this.clearMainControls);
            this.PageUrlLookup.Clear();
        }

        private void webProject_Closed(object sender, EventArgs e)
        {
            // The keep-alive timer is stopped for every project, whether or not it was started on
            // load.
            this.keepAliveTimer.Stop();
            FormHelper.InvokeOnUiThread(this, InvokeMode.ExceptionBlocking, () => {
                this.AreaTabControl?.PreviewControl.HideLoadingPanel();
                // Without a project, the title falls back to the application title with the
                // edition and no project title.
                this.Text = appendEdition(RuntimeBaseConfiguration.ApplicationTitle);
                this.SetDisableMainPageHeaderPanel();
            });
            // When the host is restarting, the forced-exit flag is set before Close so the closing
            // form can see it, and then the application is restarted.
            if (MainHost.Instance.IsRestarting)
            {
                MainHost.Instance.ForcedApplicationExit = true;
                Close();
                Application.Restart();
            }
        }

        private void ManualNotifyAfterWebProjectLoad(bool handleCommandLine)
        {
            // When handleCommandLine is true, the command line is processed and the backup check
            // is skipped here. Completion is reported through CommandLineProcessed.
            if (handleCommandLine)
            {
                var commandLineProcessor = new CommandLineProcessor(this);
                commandLineProcessor.CommandLineProcessed += commandLineProcessor_CommandLineProcessed;
                commandLineProcessor.ProcessCommandLine();
            }
            else
            {
                // The skip flag is reset after every call that does not handle the command line.
                // For example, with the flag set, the first such call skips the backup check and
                // the next one runs it.
                if (!this._ignoreBackupOneTime)
                {
                    // The toast of a finished backup is the main page's.
                    runOnMainPage("CheckCreateBackup", main =>
                    {
                        // Unlike the closing handler, the backup controller here gets the main
                        // page's toast, so a finished backup can be reported to the user.
                        HighLevelBackupController backupController = new HighLevelBackupController(main.Toast, MainHost.Instance, MainHost.Instance, MainHost.Instance.Project);
                        backupController.CheckCreateBackup();
                        return System.Threading.Tasks.Task.CompletedTask;
                    });
                }
                this._ignoreBackupOneTime = false;
            }
        }

        /// <summary>
        /// Leaves the event arguments unchanged, so this handler does not affect the open check.
        /// </summary>
        private void webProject_CheckOpen(object sender, WebProjectCheckOpenEventArgs e)
        {
        }
    }
}
