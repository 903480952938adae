/*
 * Routes main-window menu and ribbon commands to their actions for the command routing engine.
 * CheckCommandEnabled decides whether a command is available, and ExecuteCommand runs it. Both
 * compare the command against a fixed set of AppCommandTypes, return WasProcessed for the ones
 * handled here and ContinueRouting for anything else, so other targets can take it. Availability
 * depends on whether MainHost has a loaded project, on the user's roles in the MainFormContext
 * project, on licensing, and on whether the build/publish controller is idle. Many actions are
 * handed to MainHost's idle queue instead of running inside the handler call. The handler only
 * takes part in routing between Register and Unregister.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.Components.Files;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Project.Settings;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;

namespace NorvoFen.Main.MainMaui.Components.Main.BusinessLogic
{
    /// <summary>
    /// Channels commands that originate from the Main-Menu and its widgets/modules
    /// (e.g. Pages page tree)
    /// </summary>
    public sealed class MauiBlazorMainIndexCommandRoutingHandler : IUICommandRoutingTarget
    {
        /// <summary>
        /// Owning component. It supplies the Modal host passed to the component-based dialogs and
        /// gives access to the page tree selection.
        /// </summary>
        private readonly MainIndex mainIndex;
        /// <summary>
        /// Gives the main form, which owns the dialogs, plus the current project's role and editing
        /// flags and the left navigation state.
        /// </summary>
        private readonly MainFormContext context;

        /// <summary>
        /// Only stores its arguments. Nothing is routed to this instance until Register is called.
        /// </summary>
        public MauiBlazorMainIndexCommandRoutingHandler(MainIndex owner, MainFormContext context)
        {
            mainIndex = owner;
            this.context = context;
        }

        /// <summary>
        /// Adds this instance to the current engine's targets so the engine can route commands to
        /// it.
        /// </summary>
        public void Register()
        {
            UICommandRoutingEngine.Current.AddTarget(this);
        }

        /// <summary>
        /// Removes this instance from the current engine's targets. It is the counterpart of
        /// Register.
        /// </summary>
        public void Unregister()
        {
            UICommandRoutingEngine.Current.RemoveTarget(this);
        }


        /// <summary>
        /// Always true, so this handler is never switched off through this flag.
        /// </summary>
        public bool IsCommandRoutingActive
        {
            get { return true; }
        }

        /// <summary>
        /// The main form from the context is the control the engine observes for this target.
        /// </summary>
        public Control ObservableControl
        {
            get { return context.MainForm; }
        }

        /// <summary>
        /// For each command handled here, this sets isEnabled through the ref parameter and returns
        /// WasProcessed. For any other command, isEnabled is left as the caller passed it and
        /// ContinueRouting is returned.
        /// </summary>
        public UICommandResultInformation CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
        {
            if (command == AppCommandTypes.ShowSearchFindForm)
            {
                // Search needs both conditions: inline editing must allow changes and a project
                // must be loaded.
                isEnabled = (context.Project.InlineEditingAllowsChanges &&
                    MainHost.Instance.Project.IsLoaded);

                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.EditWebSettings)
            {
                // Web settings need a loaded project and the web master role.
                isEnabled = MainHost.Instance.Project.IsLoaded &&
                    context.Project.IsWebMaster;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ConfigureWebProjectCssStyles)
            {
                // The null-conditional with ?? false makes a missing project count as not loaded,
                // so the command is disabled instead of the check failing.
                isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false) &&
                    context.Project.IsWebMaster;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ConfigureWebProject)
            {
                isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false) &&
                    context.Project.IsWebMaster;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.CreateBackup)
            {
                // Backups need the administrator role, not the web master role.
                isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false) &&
                    context.Project.IsAdministrator;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.CheckAndApplyTemplateModification)
            {
                isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false) &&
                    context.Project.IsWebMaster;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowUserManagement)
            {
                var project = MainHost.Instance.Project;
                // All five conditions must hold: a loaded project, the MultiUserEnabled license
                // feature, the administrator role, user management not disabled in the general
                // settings, and inline editing that allows changes. For example, an administrator
                // whose license lacks MultiUserEnabled still gets false.
                isEnabled =
                    (MainHost.Instance.Project.IsLoaded &&
                    LicenseManager.Instance.HasFeature(FeatureTypes.MultiUserEnabled) &&

                    // 2026-02-02 requires administrator:
                    context.Project.IsAdministrator &&                    

                    !project.SettingsGeneral.UserManagementDisabled &&
                    context.Project.InlineEditingAllowsChanges);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowBuildPublishProtocol)
            {
                // The protocol only needs a loaded project. No role is checked.
                isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ConfigureLayout)
            {
                // A null SettingsGeneral makes the == true comparison false, so the layout command
                // is disabled when the general settings are missing.
                isEnabled = (MainHost.Instance.Project?.IsLoaded ?? false) &&
                    MainHost.Instance.Project?.IsLoaded == true &&
                    MainHost.Instance.Project.SettingsGeneral?.AllowChangingOfLayout == true &&
                    context.Project.InlineEditingAllowsChanges;

                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Publish)
            {
                // Publish takes its availability from whichever target answers for
                // BuildAndPublishWebsiteSimple, so both commands are always enabled or disabled
                // together.
                isEnabled = UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildAndPublishWebsiteSimple);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ToggleSpaltenansicht)
            {
                // The column view is available only while a project is loaded and Pages is the
                // active left-navigation item. ExecuteCommand checks the same pair again.
                isEnabled =
                    MainHost.Instance.Project.IsLoaded &&
                    context.LeftNavigation.ActiveItem == Navigation.MenuItemKind.Pages;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.OpenWebsite)
            {
                // The property pattern is { } fails on null, so no controller instance gives
                // false, just as a busy controller does. Only an existing, idle controller gives
                // true.
                bool statusIsIdle =
                    BuildPublish.StatusIndicator.BuildPublishUIController.Instance is { } buildPublishUIController
                    && buildPublishUIController.IsIdle;

                isEnabled = context.Project.InlineEditingAllowsChanges &&
                    statusIsIdle;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.DirectlyOpenWebsite)
            {
                // The same idle gating as OpenWebsite. When executed, this command also asks the
                // engine whether OpenWebsite is enabled.
                bool statusIsIdle =
                    NorvoFen.Main.BuildPublish.StatusIndicator.BuildPublishUIController.Instance is { } buildPublishUIController
                    && buildPublishUIController.IsIdle;

                isEnabled = context.Project.InlineEditingAllowsChanges &&
                    statusIsIdle;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowFileManagement)
            {
                // File management, image management and the project folder command only need a
                // loaded project.
                isEnabled = MainHost.Instance.Project?.IsLoaded == true;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowImageManagement)
            {
                isEnabled = MainHost.Instance.Project?.IsLoaded == true;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.OpenProjectFolderInWindowsFileExplorer)
            {
                isEnabled = MainHost.Instance.Project?.IsLoaded == true;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.InternalLists)
            {
                // Internal lists use the same gating as opening a website: inline editing must
                // allow changes and build/publish must be idle.
                bool statusIsIdle =
                    BuildPublish.StatusIndicator.BuildPublishUIController.Instance is { } buildPublishUIController
                    && buildPublishUIController.IsIdle;

                isEnabled = context.Project.InlineEditingAllowsChanges &&
                    statusIsIdle;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.OnlineManual)
            {
                // The online manual is enabled regardless of project or role.
                isEnabled = true;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowAttributes)
            {
                // Global attributes need a loaded project and inline editing that allows changes.
                isEnabled = context.Project.InlineEditingAllowsChanges &&
                    MainHost.Instance.Project?.IsLoaded == true;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowShopArticles)
            {
                // The shop context is read on every check, and a new ShopSettingsController is
                // built from it.
                var shopContext = MainHost.Instance.ShopContext;

                // Because && short-circuits, the settings controller is constructed only when a
                // project is loaded. The user must also hold the shop master role.
                bool wantOnlineShop =
                    MainHost.Instance.Project?.IsLoaded == true &&
                    new RuntimeBusinessLogic.Shop.Controllers.Primary.ShopSettingsController(shopContext)
                    .WantOnlineShop &&
                    context.Project.IsShopMaster;

                bool statusIsIdle =
                    BuildPublish.StatusIndicator.BuildPublishUIController.Instance is { } buildPublishUIController
                    && buildPublishUIController.IsIdle;
                // Shop articles need both a wanted online shop and an idle build/publish
                // controller.
                isEnabled = statusIsIdle && wantOnlineShop;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowLicensingWizard)
            {
                // The licensing wizard stays enabled even when no project is loaded.
                isEnabled = true;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.DeveloperLiveMode)
            {
                // Developer live mode needs a loaded project and the web master role.
                isEnabled = MainHost.Instance.Project?.IsLoaded == true &&
                    context.Project.IsWebMaster;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowWidgets)
            {
                isEnabled = MainHost.Instance.Project?.IsLoaded == true;
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer)
            {
                var project = MainHost.Instance.Project;
                // Needs a loaded project, the web master role, and either a manufacturer
                // installation or a layout whose scope is Project. A null layout makes the scope
                // comparison false.
                isEnabled = MainHost.Instance.Project?.IsLoaded == true &&
                    context.Project.IsWebMaster &&
                    (LicenseManager.Instance.IsManufacturerInstallation ||
                    project.GetLayout(false)?.Scope == RuntimeBusinessLogic.Layouts.Core.LayoutScope.Project);
                return UICommandResultInformation.WasProcessed;
            }

            // Commands not listed above are left for the next routing target.
            return UICommandResultInformation.ContinueRouting;
        }

        /// <summary>
        /// Runs the action for a command and reports whether it was consumed. Only Publish,
        /// ToggleSpaltenansicht and DirectlyOpenWebsite re-check conditions here; the other
        /// branches act without checking.
        /// </summary>
        public UICommandResultInformation ExecuteCommand(UICommand command, UICommandArgs args)
        {
            if (command == AppCommandTypes.ShowSearchFindForm)
            {
                // The selection is captured now, before queuing, so the form uses the page that
                // was selected when the command was invoked, not when the idle item runs.
                var page = mainIndex.PagesAndPreview.GetPageTreeCurrentlySelectedPage();

                MainHost.Instance.IdleQueueProcessor.Add("Show Search Form.", () =>
                {
                    using var WAIT1 = new WaitCursor(context.MainForm, WaitCursorOption.ShortSleep);
                    using var form1 = new NorvoFen.Main.Tools.SearchAndReplace.SearchFindForm();
                    // Project folders and pages are looked up through different PageManager
                    // methods. When no page is selected, neither branch runs and the form opens
                    // without a preset scope.
                    if (page?.IsProjectFolder == true)
                    {
                        var projectFolder = MainHost.Instance.Project.PageManager.GetProjectFolderByID(page.Id);
                        form1.InitializeWithProjectFolder(projectFolder);
                    }
                    else if (page?.IsProjectFolder == false)
                    {
                        var webPage = MainHost.Instance.Project.PageManager.GetPageByID(page.Id);
                        form1.InitializeWithPage(webPage);
                    }
                    // Falls der Ribbon-Kommandoaufruf searchText mitliefert, übernehmen:
                    var preset = args.Values["searchText"] as string;
                    // The as cast yields null for a non-string value, so only a real, non-blank
                    // string is used as the initial search text.
                    if (preset is not null && !string.IsNullOrWhiteSpace(preset))
                    {
                        form1.SetInitialSearchText(preset);
                    }

                    // Navigation happens only when the dialog closes with OK. The chosen page and
                    // article IDs are passed on as an Article target.
                    if (form1.ShowDialog(context.MainForm) == DialogResult.OK)
                    {
                        var selInfo = new NorvoFen.Main.PageContent.ColumnView.Implementation.GotoSelectInfo
                        {
                            PageID = form1.SelectedPageID,
                            ID = form1.SelectedArticleID,
                            Type = PageContent.ColumnView.Implementation.AreaNodeType.Article
                        };

                        MauiTreeGotoController.Goto(selInfo);
                    }
                });

                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.EditWebSettings)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Edit web settings.", async () =>
                {
                    // A success result with ShouldBuild set queues a separate idle item. That item
                    // builds the website only if BuildWebsiteSimple is enabled when it runs.
                    await new NorvoFen.Main.Project.EditProject.EditProjectController(context.MainForm, mainIndex.Modal)
                    .EditWebSettings((finishResult) =>
                    {
                        if (finishResult is { Success: true, ShouldBuild: true })
                        {
                            MainHost.Instance.IdleQueueProcessor.Add("Build Website after activate/deactivate shop.", () =>
                            {
                                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteSimple);
                            });
                        }
                    });
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ConfigureWebProjectCssStyles)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Configure web project.", async () =>
                {
                    // The same ConfigureWebProject call as the ConfigureWebProject command, but
                    // this one passes null and true in addition to the modal host.
                    await NorvoFen.Main.Project.EditProject.EditProjectController.ConfigureWebProject(mainIndex.Modal, null, true);
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ConfigureWebProject)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Configure web project.", async () =>
                {
                    await NorvoFen.Main.Project.EditProject.EditProjectController.ConfigureWebProject(mainIndex.Modal);
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowUserManagement)
            {
                // Runs directly rather than through the idle queue.
                NorvoFen.Main.Project.EditProject.EditProjectController.ShowUserManagement();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowBuildPublishProtocol)
            {
                // Constructs a new controller to show the progress form instead of using the
                // static Instance that the idle checks read.
                new BuildPublish.StatusIndicator.BuildPublishUIController().ShowProgressForm();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.CreateBackup)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Create Backup.", async () =>
                {
                    await MainMaui.Components.Backup.BackupUIController.CreateBackup(mainIndex.Modal);
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.CheckAndApplyTemplateModification)
            {
                // Runs synchronously under a wait cursor. If ApplicationContext or its MainForm is
                // null, it throws; the exception leaves the using block, which disposes the wait
                // cursor.
                using (new WaitCursor(context.MainForm))
                {
                    var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
                    if (mainForm == null)
                    {
                        throw new Exception("Hauptfenster ist NULL.");
                    }

                    var previewActionsController =
                        new NorvoFen.Main.MainMaui.MainWindow.BusinessLogic.MauiBlazorWebViewPreviewActionsController(mainForm);
                    // Applies template modifications to the loaded project, passing false and a
                    // reason text that describes how the action was started.
                    previewActionsController.HighLevelApplyTemplateModificationsToWebProject(
                        MainHost.Instance.Project,
                        false,
                        "Benutzer hat die BERGMANN-TASTE über Hauptfenster-Ribbon ausgeführt.");
                }
                return UICommandResultInformation.WasProcessed;
            }

            else if (command == AppCommandTypes.ConfigureLayout)
            {
                // Queued so the layout editor opens from the idle queue. Both optional arguments
                // are null.
                MainHost.Instance.IdleQueueProcessor.Add("Layout.", () =>
                {
                    NorvoFen.Main.Layout.LayoutDesigner.Main.Form.LayoutEditingUIController.ConfigureLayout(
                        MainHost.Instance.Project, null, null);
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Publish)
            {
                // Publishing continues only if build/publish is idle, a project is loaded,
                // BuildAndPublishWebsiteSimple is enabled and the user answers Yes to the notice.
                // In every other case the command is still reported as processed, with no action.
                PerformUpdateUI();
                bool statusIsIdle =
                    BuildPublish.StatusIndicator.BuildPublishUIController.Instance is { } buildPublishUIController
                    && buildPublishUIController.IsIdle;
                if (statusIsIdle)
                {
                    if (MainHost.Instance.Project?.IsLoaded == true &&
                        UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.BuildAndPublishWebsiteSimple))
                    {
                        if (BuildPublish.UserInformation.PublishNotifyBeforeController.NotifyBeforeManualPublish(context.MainForm) == DialogResult.Yes)
                        {
                            // The args carry did-notify = true because the user has just been
                            // shown the notice.
                            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildAndPublishWebsiteSimple, new UICommandArgs().SetValue("did-notify", true));
                        }
                    }
                }
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ToggleSpaltenansicht)
            {
                // Repeats the enablement condition, so a direct call outside the Pages view does
                // nothing but still consumes the command.
                if (MainHost.Instance.Project.IsLoaded &&
                    context.LeftNavigation.ActiveItem == Navigation.MenuItemKind.Pages)
                {
                    ShowPageContentColumnView();
                }
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.OpenWebsite)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Show website new or load dialog.", async () =>
                {
                    // The optional openMode argument is converted to NewWebsiteWizard3OpenMode,
                    // with Default passed as the fallback.
                    await mainIndex.ShowWebsiteNewOrLoadDialog(
                        ConvertHelper.ToEnum(
                            args.GetValue("openMode", null),
                            NorvoFen.Main.Project.Creation.NewWebsiteWizard3OpenMode.Default)
                        );
                });

                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.InternalLists)
            {
                MainHost.Instance.IdleQueueProcessor.Add("Internal Lists.", () =>
                {
                    // Shown modally over the main form and disposed when it closes.
                    using (var form1 = new NorvoFen.Main.Project.Settings.InternalLists.InternalListsAndQueuesForm())
                    {
                        form1.ShowDialog(context.MainForm);
                    }
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.OnlineManual)
            {
                // Runs directly, without queuing or a project check.
                MainHost.Instance.ShowOnlineManual();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer)
            {
                var project = MainHost.Instance.Project;
                // A null layout gives a null folder, so ShellExecute receives null.
                var folderInfo = project.GetLayout(false)?.BaseFolderPath;
                MainHost.Instance.ShellExecute(folderInfo?.FullName);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowAttributes)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Show global attributes component.", async () =>
                {
                    // Awaits the attributes component in the modal host. The UI update and the
                    // NotifyStateDirty call then run after it closes.
                    var result = await NorvoFen.Main.MainMaui.Components.Attributes.GlobalAttributes.GlobalAttributesComponentHelper
                    .ShowGlobalAttributesComponent(mainIndex.Modal);
                    var data = result.GetData<MainMaui.Components.Attributes.GlobalAttributes.GlobalAttributesComponentResult>();
                    PerformUpdateUI();
                    UICommandRoutingEngine.Current.NotifyStateDirty();
                    // If data is null, the lifted comparison is false, so navigation happens only
                    // when a page ID greater than 0 comes back. For example, 12 goes to page 12,
                    // and 0 stays put.
                    if (data?.WantGotoPageId > 0)
                    {
                        MauiTreeGotoController.Goto(new NorvoFen.Main.PageContent.ColumnView.Implementation.GotoSelectInfo
                        {
                            PageID = data.WantGotoPageId
                        });
                    }
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowShopArticles)
            {
                // Runs directly with null, true, null.
                Shop.EditShopController.ShowShopArticles(null, true, null);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.DeveloperLiveMode)
            {
                // Runs directly without queuing.
                Layout.DeveloperMode.MainFormDeveloperModeHelper.Switch();
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowLicensingWizard)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Show licensing dialog.", async () =>
                {
                    await Tools.Licensing.LicensingController.ShowLicenseDialog(mainIndex.Modal);
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowWidgets)
            {
                // Reuses the first ArticleStylesForm found in Application.OpenForms: it is brought
                // to the front, selected and restored if minimized, and the loop stops. A new form
                // is created only when none is open.
                bool isOpen = false;
                foreach (var form in Application.OpenForms)
                {
                    if (form is PageContent.Articles.Styles.Overview.ArticleStylesForm f)
                    {
                        f.BringToFront();
                        f.Select();
                        if (f.WindowState == FormWindowState.Minimized)
                        {
                            f.WindowState = FormWindowState.Normal;
                        }
                        isOpen = true;
                        break;
                    }
                }
                if (isOpen == false)
                {
                    // Shown modeless and without an owner, so the main form stays usable.
                    var form = new PageContent.Articles.Styles.Overview.ArticleStylesForm();
                    form.Show();
                }
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.DirectlyOpenWebsite)
            {
                PerformUpdateUI();
                // DirectlyOpenWebsite goes straight to the file-open mode, but only if the engine
                // reports OpenWebsite as enabled. Otherwise nothing happens and the command is
                // still consumed.
                if (UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.OpenWebsite))
                {

                    MainHost.Instance.IdleQueueProcessor.AddAsync("Open Website.", async () =>
                    {
                        await mainIndex.ShowWebsiteNewOrLoadDialog(Project.Creation.NewWebsiteWizard3OpenMode.FileOpenDialog);
                    });
                }
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowFileManagement)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("File Asset Management.", async () =>
                {
                    // Passes both the main form and the modal host to the file asset view.
                    await FileAssetCentralHelper.ShowFileAssetManagementForm(context.MainForm, mainIndex.Modal);
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.ShowImageManagement)
            {
                MainHost.Instance.IdleQueueProcessor.Add("Image Asset Management.", () =>
                {
                    // Shown modally over the main form and disposed when it closes.
                    using (var form1 = new NorvoFen.Main.Assets.Images.Main.AssetManagementImagesForm())
                    {
                        form1.ShowDialog(context.MainForm);
                    }
                });
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.OpenProjectFolderInWindowsFileExplorer)
            {
                // A missing project root gives null, which is passed to ShellExecute as is.
                var folderInfo = MainHost.Instance.Project.SettingsGeneral.TryGetProjectRoot();
                MainHost.Instance.ShellExecute(folderInfo?.FullName);
                return UICommandResultInformation.WasProcessed;
            }
            else if (command == AppCommandTypes.Generic)
            {
                // The generic command dispatches on the what argument. A missing or non-string
                // value becomes null and falls to the default case.
                var what = args.Values["what"] as string;
                switch (what)
                {
                    case "MainWindow.setNeedInvalidateAllPageCodes":
                        // Sets the context project's NeedInvalidateAllPageCodes flag to true.
                        context.Project.NeedInvalidateAllPageCodes = true;
                        break;

                    case "MainWindow.enableDisableOneTimeElements":
                        // Claimed without any state change: the command returns WasProcessed, so
                        // routing stops here.
                        break;

                    default:
                        // Any other what value is passed on so another target can handle it.
                        return UICommandResultInformation.ContinueRouting;
                }
                return UICommandResultInformation.WasProcessed;
            }

            // Commands not handled here continue to the next target.
            return UICommandResultInformation.ContinueRouting;
        }

        public void DoUpdateUI(UpdateUIInformation information)
        {
        }

        public void PerformUpdateUI(object? userState = null)
        {
        }

        /// <summary>
        /// Public so callers can open the column view on a specific page. Everything runs inside
        /// one idle-queue item.
        /// </summary>
        public void ShowPageContentColumnView(int? selectedPageId = null)
        {
            MainHost.Instance.IdleQueueProcessor.Add("Spaltenansicht-Dialog anzeigen.", () =>
            {
                // The page ID comes from the argument, then from the tree's current page, then 0.
                // For example, a null argument with no current page gives 0.
                int pageId = selectedPageId ?? context.PagesAndPreview.TreeCurrentPageId ?? 0;
                bool hasBeenEdited = NorvoFen.Main.PageContent.ColumnView
                    .PageContentColumnViewShowHelper.ShowPageContentColumnView(context.MainForm, pageId);
                // A rebuild of the current page is queued only if the dialog reports edits. It
                // runs as its own idle item, after this one, and only if BuildWebsiteCurrentPage
                // is enabled at that time.
                if (hasBeenEdited)
                {
                    MainHost.Instance.IdleQueueProcessor.Add($"Aktuelle Seite (ID {pageId}) neu erstellen und in Preview aktualisieren, nach Bearbeiten in Spaltenansicht-Dialog.", () =>
                    {
                        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
                    });
                }
            });
        }
    }
}
