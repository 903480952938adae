/*
 * Connects the main index screen to the application's command routing. Once Register adds this
 * object to UICommandRoutingEngine.Current, the engine asks CheckCommandEnabled whether a command
 * is available and calls ExecuteCommand to run it. Both methods compare the command against a
 * fixed list of AppCommandTypes in order. They answer WasProcessed for the commands they handle
 * and ContinueRouting for everything else, so other targets can take those. Enablement reads
 * shared state: whether MainHost.Instance.Project is loaded, the role and inline-editing flags on
 * MainFormContext.Project, the license, and whether BuildPublishUIController.Instance is idle.
 * Many commands are handed to MainHost.Instance.IdleQueueProcessor instead of being awaited, so
 * ExecuteCommand returns before the dialog they open has finished.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal.Services;
using DevExpress.Blazor.Internal;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Documents.MediaBrowser;
using NorvoFen.Main.Assets.UI.Files.Main;
using NorvoFen.Main.Assets.UI.Images.Main;
using NorvoFen.Main.Attributes.GlobalAttributes;
using NorvoFen.Main.Backup;
using NorvoFen.Main.BuildPublish.ActionPlan;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.InternalLinkCorrection;
using NorvoFen.Main.ContentOperations.StatusMessage;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.DeveloperMode;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.OneTimeElements;
using NorvoFen.Main.PageContent.UI.Articles.MassEditing;
using NorvoFen.Main.PageContent.UI.Articles.Styles.Overview;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.ContentOperations.ArticleStyles.ArticleStyleChoose;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.Pages.UI.PageCopy;
using NorvoFen.Main.Pages.UI.PageEditor;
using NorvoFen.Main.Pages.UI.SearchAndReplace;
using NorvoFen.Main.Preview.UI.Operations.Article;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Project.UI.InternalLists;
using NorvoFen.Main.Publishing.Notifications;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.MainWindow.DegradedMode;
using NorvoFen.Main.Shell.MainWindow.IndexPage;
using NorvoFen.Main.Shell.UI.DetailsPanel;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.Shell.UI.Reporting.Notifications;
using NorvoFen.Main.Shop;
using NorvoFen.Main.Shop.UI.CategoriesAndArticles;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UserManagement;
using NorvoFen.Main.Websites.UI.Hybrid;
using NorvoFen.Main.Websites.UI.Local;
using NorvoFen.BackendRuntime.Communication;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.InternalLinks;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Documents.DocumentUsageAggregation.Cache;
using NorvoFen.RuntimeBusinessLogic.Handling.Palettes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Tools;
using NorvoFen.Main.Shell.UI.Main.DragAndDrop;
using NorvoFen.Main.Pages.UI.PageAttributesOneTime;
using Zeta.VoyagerLibrary.Core.Common.File;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.Main.PageContent.UI.ColumnView.Api;

namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic;

/// <summary>
///     Führt vom UI angeforderte Aktionen für MainIndex aus.
/// </summary>
/// <remarks>
///     Erstellt eine neue Instanz.
/// </remarks>
/// <param name="owner">Eigentümer-Instanz.</param>
public sealed class MainIndexCommandRoutingHandler(MainIndex owner, MainFormContext context) : IUICommandRoutingTarget
{
    /// <summary>
    /// The owning MainIndex, set from the primary constructor. It supplies the Modal and Swal
    /// dialog services, the page tree selection and the website open, create and import operations
    /// that the commands below call into.
    /// </summary>
    private MainIndex ComponentType { get; set; } = owner;
    /// <summary>
    /// The main form context, set from the primary constructor. It supplies the main form used as
    /// dialog owner and wait-cursor target, the project role and editing flags read by the
    /// enablement checks, the left navigation state and the current page tree id.
    /// </summary>
    private MainFormContext MainFormContext { get; set; } = context;

    /// <summary>
    ///     Takes care about the lifetime of the main index instance. It is used to add a target to the
    ///     <see cref="UICommandRoutingEngine.Current" />
    /// </summary>
    public void Register()
    {
        // Adding this object to the current routing engine is what lets the engine reach
        // CheckCommandEnabled and ExecuteCommand here. Call Unregister with the same instance to
        // remove it again.
        UICommandRoutingEngine.Current.AddTarget(this);
    }

    /// <summary>
    ///     Takes care about the unregistering of the main index instance. It is used to remove the target from the
    ///     <see cref="UICommandRoutingEngine.Current" />
    /// </summary>
    public void Unregister()
    {
        UICommandRoutingEngine.Current.RemoveTarget(this);
    }

    /// <summary>
    ///     Target info for <see cref="IUICommandRoutingTarget" />.
    /// </summary>
    public bool IsCommandRoutingActive => true;

    /// <summary>
    ///     Target info for <see cref="IUICommandRoutingTarget" />.
    /// </summary>
    public Control ObservableControl => MainFormContext.MainForm;


    /// <summary>
    ///     Behandelt die Anfrage, ob ein Befehl gewünscht wird.
    /// </summary>
    /// <param name="isEnabled"></param>
    /// <param name="command"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    public UICommandResultInformation CheckCommandEnabled(ref bool isEnabled, UICommand command, UICommandArgs args)
    {
        // Every branch below follows the same pattern: it sets isEnabled for one command and
        // returns WasProcessed. A command not listed falls through to ContinueRouting at the end
        // and leaves isEnabled untouched, so another target can decide.
        if (command == AppCommandTypes.ShowSearchFindForm)
        {
            #region Such- und Ersetzung veranlassen

            // Search needs both a loaded project and a project state that allows inline edits. If
            // either is false, the command is reported as disabled but still counts as processed.
            isEnabled = MainFormContext.Project.InlineEditingAllowsChanges && MainHost.Instance.Project.IsLoaded;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.EditWebSettings)
        {
            #region Eigenschaften des Webs bearbeiten

            // Editing web settings is limited to web masters of a loaded project. The two CSS and
            // configuration commands below use the same rule.
            isEnabled = MainHost.Instance.Project.IsLoaded && MainFormContext.Project.IsWebMaster;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ConfigureWebProjectCssStyles)
        {
            #region CSS-Stilvorlagen zu WEB-Projekt hinzufügen

            isEnabled = MainHost.Instance.Project.IsLoaded && MainFormContext.Project.IsWebMaster;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ConfigureWebProject)
        {
            #region WEB-Projekt konfigurieren

            isEnabled = MainHost.Instance.Project.IsLoaded && MainFormContext.Project.IsWebMaster;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.CreateBackup)
        {
            #region Backup des Websites und des Projektes

            // Backup needs the administrator role rather than the web master role used by the
            // neighbouring project commands.
            isEnabled = MainHost.Instance.Project.IsLoaded && MainFormContext.Project.IsAdministrator;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.CheckAndApplyTemplateModification)
        {
            #region Prüfen und ggf. die entsprechenden Daten, die im Zusammenhang mit den Vorlagen-Dateien (CSS) aktualisieren

            isEnabled = MainHost.Instance.Project.IsLoaded && MainFormContext.Project.IsWebMaster;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        // The project is captured once here and used by the user management, layout and
        // layout-folder checks further down.
        var project = MainHost.Instance.Project;
        if (command == AppCommandTypes.ShowUserManagement)
        {
            #region Benutzerverwaltung anzeigen

            // All five conditions must hold. For example, an administrator on a licensed
            // installation still gets a disabled command when the project's UserManagementDisabled
            // setting is true, or when inline editing disallows changes.
            isEnabled = MainHost.Instance.Project.IsLoaded
                        && LicenseManager.Instance.HasFeature(FeatureTypes.UserManagement_V17)
                        && MainFormContext.Project.IsAdministrator
                        && (!project.SettingsGeneral.UserManagementDisabled)
                        && MainFormContext.Project.InlineEditingAllowsChanges
                ;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowBuildPublishProtocol)
        {
            #region Einsicht in den letzten Bereitstellungs-Vorgang

            isEnabled = MainHost.Instance.Project.IsLoaded;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ConfigureLayout)
        {
            #region Layout konfigurieren

            // The property pattern on SettingsGeneral is false both when AllowChangingOfLayout is
            // false and when SettingsGeneral is null, so a missing settings object disables the
            // command instead of throwing.
            isEnabled = MainHost.Instance.Project.IsLoaded
                        && null != project
                        && project.IsLoaded
                        && project.SettingsGeneral is { AllowChangingOfLayout: true }
                        && MainFormContext.Project.InlineEditingAllowsChanges
                ;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.Publish)
        {
            #region Publish

            // do not allow publish while changing active pages:
            {
                // A missing BuildPublishUIController.Instance counts as not idle. Publishing also
                // needs isProjectUsableForPublish, so a loaded project without a data querier
                // stays disabled.
                bool isIdle = null != BuildPublishUIController.Instance && BuildPublishUIController.Instance.IsIdle;
                isEnabled = isIdle && isProjectUsableForPublish();
            }

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ToggleSpaltenansicht)
        {
            #region ToggleSpaltenansicht

            // The column view can only be toggled while the left navigation shows the pages area
            // of a loaded project. ExecuteCommand re-checks the same pair before it opens the
            // view.
            isEnabled = MainHost.Instance.Project.IsLoaded
                        && MainFormContext.LeftNavigation.ActiveItem == MenuItemKind.Pages;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ExecuteNewWebsite)
        {
            #region New website

            // do not allow new when not idle (something, e.g. importing, is running):
            bool isIdle = null != BuildPublishUIController.Instance && BuildPublishUIController.Instance.IsIdle;
            // Creating a website does not depend on a loaded project, only on inline editing
            // allowing changes and on the build/publish controller being idle. The open, import
            // and direct-open commands below use the identical rule.
            isEnabled = MainFormContext.Project.InlineEditingAllowsChanges && isIdle;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.OpenWebsiteWithFileOpenDialog)
        {
            #region Open website

            // do not allow open when not idle (something, e.g. importing, is running):
            bool isIdle = null != BuildPublishUIController.Instance && BuildPublishUIController.Instance.IsIdle;
            isEnabled = MainFormContext.Project.InlineEditingAllowsChanges && isIdle;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ImportWebsite)
        {
            #region Import website

            // do not allow import when not idle (something, e.g. importing, is running):
            bool isIdle = null != BuildPublishUIController.Instance && BuildPublishUIController.Instance.IsIdle;
            isEnabled = MainFormContext.Project.InlineEditingAllowsChanges && isIdle;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.DirectlyOpenWebsite)
        {
            #region Open website

            // do not allow open when not idle (something, e.g. importing, is running):
            bool isIdle = null != BuildPublishUIController.Instance && BuildPublishUIController.Instance.IsIdle;
            isEnabled = MainFormContext.Project.InlineEditingAllowsChanges && isIdle;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowFileManagement)
        {
            #region Dateiverwaltung

            // File management, image management and the project-folder command only require a
            // loaded project, with no role check.
            isEnabled = MainHost.Instance.Project.IsLoaded;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowImageManagement)
        {
            #region Bildverwaltung

            isEnabled = MainHost.Instance.Project.IsLoaded;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.OpenProjectFolderInWindowsFileExplorer)
        {
            #region open project in Windows file explorer

            isEnabled = MainHost.Instance.Project.IsLoaded;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.InternalLists)
        {
            #region Interne Verwaltungs-Listen

            // do not allow open when not idle (something, e.g. importing, is running):
            {
                bool isIdle = null != BuildPublishUIController.Instance && BuildPublishUIController.Instance.IsIdle;
                // The internal lists get the same idle and inline-editing rule as the website open
                // commands, without requiring a loaded project.
                isEnabled = MainFormContext.Project.InlineEditingAllowsChanges && isIdle;
            }
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.OnlineManual)
        {
            #region Online manual

            // The online manual is enabled unconditionally, even before any project is loaded.
            isEnabled = true;
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowAttributes)
        {
            #region Show attributes

            isEnabled = MainFormContext.Project.InlineEditingAllowsChanges
                        && MainHost.Instance.Project.IsLoaded;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowShopArticles)
        {
            #region Show shop articles

            // ShopContext is read before the checks, but the && chain only constructs a
            // ShopSettingsController once the project is loaded. With no project, WantOnlineShop
            // is never evaluated.
            ShopContext shopContext = MainHost.Instance.ShopContext;
            bool wantOnlineShop = MainHost.Instance.Project.IsLoaded
                                  && new ShopSettingsController(shopContext).WantOnlineShop
                                  && MainFormContext.Project.IsShopMaster;

            bool isIdle = null != BuildPublishUIController.Instance && BuildPublishUIController.Instance.IsIdle;

            // The shop articles command needs the online shop to be wanted, the shop master role
            // and an idle build/publish controller all at once.
            bool enabled = isIdle && wantOnlineShop;
            isEnabled
                = enabled;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowLicensingWizard)
        {
            #region Show licensing wizard

            // The licensing wizard stays reachable at all times, like the online manual.
            isEnabled = true;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.DeveloperLiveMode)
        {
            #region Entwicklermodus kompilieren / deaktivieren

            isEnabled = MainHost.Instance.Project.IsLoaded
                        && MainFormContext.Project.IsWebMaster;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowWidgets)
        {
            #region Widgets anzeigen

            isEnabled = MainHost.Instance.Project.IsLoaded
                        && MainFormContext.Project.IsWebMaster;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer)
        {
            #region Layout-Lokation in Explorer öffnen

            // Opening the layout folder needs a loaded project and the web master role. On top of
            // that, the installation must be a manufacturer installation or the layout must be
            // local. GetLayout is told not to throw, so a missing layout is passed on to
            // IsLocalLayout instead of raising an exception here.
            isEnabled = MainHost.Instance.Project.IsLoaded
                        && MainFormContext.Project.IsWebMaster
                        && (LicenseManager.Instance.IsManufacturerInstallation
                            || LayoutLocationHelper.IsLocalLayout(
                                project,
                                project.GetLayout(throwOnNotExist: false)))
                ;

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        // Reached for every command not listed above. The engine may then ask other registered
        // targets.
        return UICommandResultInformation.ContinueRouting;
    }

    /// <summary>
    ///     Führt einen Befehl aus.
    /// </summary>
    /// <param name="command"></param>
    /// <param name="args"></param>
    /// <returns></returns>
    /// <inheritdoc />
    public UICommandResultInformation ExecuteCommand(UICommand command, UICommandArgs args)
    {
        // Each branch below either runs the command or queues it, and returns WasProcessed. The
        // Publish, ToggleSpaltenansicht and DirectlyOpenWebsite branches re-check their conditions
        // and return WasProcessed even when they then do nothing.
        if (command == AppCommandTypes.ShowSearchFindForm)
        {
            // The selected page and the optional search text are read now, when the command fires.
            // The queued work therefore uses the selection from the moment of invocation, not from
            // the moment it actually runs.
            WebPageCompactViewModel selectedPage = this.ComponentType.PagesAndPreview.GetPageTreeCurrentlySelectedPage();
            // The as cast yields null when the searchText value is not a string, so the search
            // form then starts without a preset text.
            string? searchText = args.Values["searchText"] as string;
            SearchAndReplaceInitializationParameters initializationParameters = SearchAndReplaceInitializationParameters.FromSelectedPage(
                selectedPage,
                searchText);

            // The dialog is queued with a description and the returned task is not awaited.
            // ExecuteCommand returns WasProcessed right away, before the search form opens.
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Show Search Form.",
                async () =>
                    await SearchAndReplaceComponentHelper.ShowSearchAndReplaceComponentIntelli(
                        this.ComponentType.Modal,
                        global::NorvoFen.Main.Pages.UI.SearchAndReplace.SearchAndReplaceComponentMode.Search,
                        initializationParameters));

            return UICommandResultInformation.WasProcessed;
        }

        if (command == AppCommandTypes.EditWebSettings)
        {
            #region Eigenschaften des Webs bearbeiten

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Edit web settings.",
                async () =>
                {
                    // The controller is created inside the queued lambda, with the main form as
                    // owner and the owner's modal service for its dialog.
                    EditProjectController editProjectController = new(this.MainFormContext.MainForm, this.ComponentType.Modal);
                    await editProjectController.EditWebSettings();
                });

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ConfigureWebProjectCssStyles)
        {
            #region CSS-Stilvorlagen zu WEB-Projekt hinzufügen

            // This is the same ConfigureWebProject call as the ConfigureWebProject command, but
            // with jumpDirectlyCssStyles set to true.
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Configure web project.",
                async () => await EditProjectController.ConfigureWebProject(this.ComponentType.Modal, jumpDirectlyCssStyles: true));

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ConfigureWebProject)
        {
            #region WEB-Projekt konfigurieren

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Configure web project.",
                async () => await EditProjectController.ConfigureWebProject(this.ComponentType.Modal));

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowUserManagement)
        {
            #region Benutzerverwaltung anzeigen

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Benutzerverwaltung.",
                async () => await UserManagementComponentHelper.ShowUserManagementComponent(this.ComponentType.Modal));
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowBuildPublishProtocol)
        {
            #region Einsicht in den letzten Bereitstellungs-Vorgang

            // Unlike most commands here, the protocol form is shown directly on the calling
            // thread. It uses a new controller instance, not the shared Instance that the idle
            // checks read.
            new BuildPublishUIController().ShowProgressForm();
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.CreateBackup)
        {
            #region Backup des Websites und des Projektes

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Create Backup.",
                async () => await BackupUIController.CreateBackup(this.ComponentType.Modal));

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.CheckAndApplyTemplateModification)
        {
            #region Prüfen und ggf. die entsprechenden Daten, die im Zusammenhang mit den Vorlagen-Dateien (CSS) aktualisieren
            
            // This branch runs synchronously. The using block restores the cursor when the
            // WaitCursor is disposed, including when the exception below or the controller call
            // leaves the block early.
            using (WaitCursor waitCursor = new WaitCursor(this.MainFormContext.MainForm))
            {
                // If no application context or main form exists, an exception is thrown. It
                // propagates out of ExecuteCommand after the wait cursor has been disposed.
                MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm
                                          ?? throw new Exception("Hauptfenster ist NULL.");
                
                ShellWebViewPreviewActionsController controller = new(mainForm);
                controller
                    .HighLevelApplyTemplateModificationsToWebProject(
                        MainHost.Instance.Project,
                        false,
                        reason: "Benutzer hat die THURN-TASTE über Hauptfenster-Ribbon ausgeführt.");
            }

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ConfigureLayout)
        {
            #region Layout konfigurieren

            // Layout configuration is queued and receives the current project and the main form.
            // The third argument is passed as null.
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Layout.",
                async () => await LayoutEditingUIController.ConfigureLayoutHybrid(
                    this.ComponentType.Modal,
                    MainHost.Instance.Project,
                    null,
                    this.MainFormContext.MainForm));
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.Publish)
        {
            #region Seite erstellen und neu laden

            PerformUpdateUI(null);

            // do not allow publish while changing active pages:
            {
                bool isIdle = null != BuildPublishUIController.Instance && BuildPublishUIController.Instance.IsIdle;
                // Idle state and project usability are checked again at execution time, because
                // state may have changed since the last enablement query. When the check fails,
                // nothing is queued, yet the command is still reported as processed.
                if (isIdle && isProjectUsableForPublish())
                {
                    MainHost.Instance.IdleQueueProcessor.AddAsync(
                        "Publish website.",
                        async () =>
                        {
                            // The user must confirm the manual publish notice first. A declined
                            // confirmation ends the queued work without publishing.
                            bool isConfirmed = await ProducerHostingPublishNoticeFlowHelper.ConfirmManualPublishAsync(this.ComponentType.Modal, this.ComponentType.Swal, this.MainFormContext.MainForm);
                            if (false == isConfirmed)
                            {
                                return;
                            }

                            // The actual build and publish is routed as a separate command through
                            // the engine, with the argument did-notify set to true to record that
                            // the confirmation above has already run.
                            UICommandRoutingEngine.Current.ExecuteCommand(
                                AppCommandTypes.BuildAndPublishWebsiteSimple,
                                new UICommandArgs().SetValue("did-notify", true));
                        });
                }
            }

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ToggleSpaltenansicht)
        {
            #region ToggleSpaltenansicht

            // Same conditions as in CheckCommandEnabled. Passing null lets
            // ShowPageContentColumnView fall back to the page currently selected in the tree.
            if (MainHost.Instance.Project.IsLoaded && this.MainFormContext.LeftNavigation.ActiveItem == MenuItemKind.Pages)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync(
                    "PageColumnView.",
                    async () => await this.ShowPageContentColumnView(null));
            }

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ExecuteNewWebsite)
        {
            #region New website

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Show website create dialog.",
                async () => await this.ComponentType.ShowWebsiteCreateDialog());

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.OpenWebsiteWithFileOpenDialog)
        {
            #region Website oeffnen

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Show website or load dialog.",
                async () => await this.ComponentType.DoOpenWebsiteWithFileOpenDialog());

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ImportWebsite)
        {
            #region Import

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Import website.",
                async () => await this.ComponentType.DoImportWebsite());

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.InternalLists)
        {
            #region Interne Verwaltungs-Listen

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Internal lists and queues modal.",
                async () => await InternalListsAndQueuesComponentHelper.ShowInternalListsAndQueuesModalIntelli(this.ComponentType.Modal));

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.OnlineManual)
        {
            #region Online manual

            MainHost.Instance.ShowOnlineManual();
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.OpenLayoutFolderInWindowsFileExplorer)
        {
            #region Layout-Lokation in Explorer öffnen

            // When no layout exists, the null-conditional access leaves layoutPath null, and null
            // is passed to ShellExecute.
            DirectoryInfo? layoutPath = MainHost.Instance.Project.GetLayout(throwOnNotExist: false)?.BaseFolderPath;
            MainHost.Instance.ShellExecute(layoutPath?.FullName);

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowAttributes)
        {
            #region Show attributes

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Show global attributes component.",
                async () =>
                {
                    // The global attributes dialog is awaited inside the queued work, and its data
                    // is read as GlobalAttributesComponentResult after it closes.
                    ModalResult modalResult = await GlobalAttributesComponentHelper.ShowGlobalAttributesComponent(
                        this.ComponentType.Modal);
                    GlobalAttributesComponentResult? componentResult = modalResult.GetData<GlobalAttributesComponentResult>();

                    PerformUpdateUI(null);
                    // Marking the routing state dirty after the dialog lets enablement that
                    // depends on changed attributes be queried afresh.
                    UICommandRoutingEngine.Current.NotifyStateDirty();
                    // The lifted comparison is false when componentResult is null. With no result
                    // or a page id of 0, no tree navigation happens; with a WantGotoPageId of 42,
                    // the tree jumps to page 42.
                    if (componentResult?.WantGotoPageId > 0)
                    {
                        GotoSelectInfo g = new() { PageID = componentResult.WantGotoPageId };
                        MainTreeGotoController.Goto(g);
                    }
                });
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowShopArticles)
        {
            #region Shop articles

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Shop-Artikel öffnen.",
                async () =>
                {
                    ShopCategoriesAndArticlesComponentResult? componentResult = await ShopCategoriesAndArticlesComponentHelper.ShowShopCategoriesAndArticlesComponent(
                        this.ComponentType.Modal,
                        "Artikel und Kategorien",
                        null,
                        null,
                        ShopCategoriesAndArticlesComponentMode.Manage);

                    // The check is false for both a null result and SavedChanges being false, so
                    // only saved changes lead to a refresh and to BuildIfModified.
                    if (componentResult?.SavedChanges != true)
                    {
                        return;
                    }

                    PerformUpdateUI(null);
                    UICommandRoutingEngine.Current.NotifyStateDirty();

                    EditShopController.BuildIfModified();
                });

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.DeveloperLiveMode)
        {
            #region Entwicklermodus kompilieren / deaktivieren

            // Developer mode is switched directly on the calling thread rather than through the
            // idle queue.
            MainFormDeveloperModeHelper.Switch();
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowLicensingWizard)
        {
            #region Show licensing wizard

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Show licensing dialog.",
                async () => await LicensingController.ShowLicenseDialog(this.ComponentType.Modal));

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowWidgets)
        {
            #region Widgets anzeigen

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Show widgets.",
                async () => await ArticleStylesOverviewComponentHelper.ShowArticleStylesOverviewComponent(this.ComponentType.Modal));

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.DirectlyOpenWebsite)
        {
            #region Open website

            PerformUpdateUI(null);

            // do not allow open when not idle (something, e.g. importing, is running):
            if (UICommandRoutingEngine.Current.IsCommandEnabled(AppCommandTypes.OpenWebsiteWithFileOpenDialog))
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync(
                    "Open Website.",
                    async () => await this.ComponentType.DoOpenWebsiteWithFileOpenDialog());
            }

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowFileManagement)
        {
            #region Dateiverwaltung

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "File Asset Management.",
                async () => await AssetManagementFilesComponentHelper.ShowAssetManagementFilesComponent(this.ComponentType.Modal));
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.ShowImageManagement)
        {
            #region Bildverwaltung

            MainHost.Instance.IdleQueueProcessor.AddAsync(
                "Image Asset Management.",
                async () => await AssetManagementImagesUiDevelopmentHelper.ShowImageAssetManagement(
                                this.ComponentType.Modal,
                                MainHost.GetIntelligentActiveForm(),
                                0)
                        );

            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        if (command == AppCommandTypes.OpenProjectFolderInWindowsFileExplorer)
        {
            #region open project path

            // When no project root can be found, projectPath stays null, and null is passed to
            // ShellExecute.
            DirectoryInfo? projectPath = MainHost.Instance.Project.SettingsGeneral.TryGetProjectRoot();
            MainHost.Instance.ShellExecute(projectPath?.FullName);
            return UICommandResultInformation.WasProcessed;

            #endregion
        }

        // Generic commands carry a what value in their arguments. The cast throws when that value
        // is not a string. A null or unknown value matches no case and falls through to
        // ContinueRouting, so other targets can handle it.
        if (command == AppCommandTypes.Generic)
        {
            switch ((string)args.Values["what"]!)
            {
                case "MainWindow.setNeedInvalidateAllPageCodes":
                    // This only sets a flag on the project context; no page codes are invalidated
                    // here directly.
                    this.MainFormContext.Project.NeedInvalidateAllPageCodes = true;
                    return UICommandResultInformation.WasProcessed;

                // This value is acknowledged as processed without further action, so no other
                // target receives it.
                case "MainWindow.enableDisableOneTimeElements":
                    return UICommandResultInformation.WasProcessed;
            }
        }

        // Reached for every command not handled above, including Generic commands with other what
        // values.
        return UICommandResultInformation.ContinueRouting;
    }

    /// <summary>
    ///     Liefert einen einzelnen Boolean-Wert, ob das aktive Projekt für ein Publizieren verwendet werden kann.
    /// </summary>
    /// <returns>True, falls das Projekt geladen ist und über eine Datenabfrage verfügt.</returns>
    private static bool isProjectUsableForPublish()
    {
        // Static, so both CheckCommandEnabled and ExecuteCommand apply the same publish
        // precondition: the project must be loaded and must have a data querier.
        WebProject project = MainHost.Instance.Project;
        return project.IsLoaded && project.HasDataQuerier;
    }

    /// <summary>
    ///     Wird aufgerufen, wenn die Oberfläche aktualisiert werden soll.
    /// </summary>
    /// <param name="information"></param>
    public void DoUpdateUI(UpdateUIInformation information)
    {
    }

    /// <summary>
    ///     Wird aufgerufen, wenn die Oberfläche aktualisiert werden soll.
    /// </summary>
    /// <param name="userState">(Optional) Objekt, das verwendet wird.</param>
    public void PerformUpdateUI(object? userState = null)
    {
    }

    /// <summary>
    /// Opens the column view for one page and rebuilds that page when something in the view was
    /// modified. A null selectedPageId means the current tree page is used.
    /// </summary>
    public async Task ShowPageContentColumnView(int? selectedPageId)
    {
        // The explicit id wins, then the tree's current page, then 0. For example, null with tree
        // page 17 gives 17, and null with no tree page gives 0, which shows nothing.
        int pageId = selectedPageId ?? this.MainFormContext.PagesAndPreview.TreeCurrentPageId ?? 0;
        if (pageId > 0)
        {
            // An id that the page manager does not know yields null, and the method then returns
            // without showing anything.
            WebPage? webPage = MainHost.Instance.Project.PageManager.GetPageByID(pageId);
            if (null != webPage)
            {
                // Project folders are skipped; only real pages open the column view.
                if (webPage.IsProjectFolder == false)
                {
                    PageContentColumnViewComponentResult? componentResult =
                        await PageContentColumnViewComponentHelper.ShowPageContentColumnViewComponentIntelli(
                            this.ComponentType.Modal,
                            this.ComponentType,
                            pageId);

                    // A pending article-add request is carried out after the column view has
                    // closed, through a PreviewArticleAddController owned by the MainIndex.
                    if (componentResult?.PendingArticleAddInformation is ArticleAddInformation articleAddInformation)
                    {
                        // achtung, manchmal kommen wir hier an ohne dass das Modal des Article-Add schon vollständig geschlossen ist.
                        // Das UI ist dann noch "gesperrt", so dass sich dann hier noch die alten Positionen und IDs der Rows 
                        // (bei Intelli sehr unschön) aufsetzen:
                        await Task.Yield();
                        await Task.Delay(250);

                        PreviewArticleAddController controller = new(this.ComponentType);
                        ArticleAddResult? componentResult2 = await controller.AddArticle(articleAddInformation);

                        // Adding at least one article counts as a modification, so the rebuild
                        // below also runs when the column view itself changed nothing.
                        if (componentResult2?.Articles?.Any() == true)
                        {
                            componentResult.WasSomethingModified = true;
                        }
                    }

                    // A null result or an unmodified view leaves the page as it is.
                    if (null != componentResult && componentResult.WasSomethingModified)
                    {
                        // The rebuild is queued with the page id in its description.
                        // ExecuteCommandIfEnabled skips it when BuildWebsiteCurrentPage is
                        // disabled at the time the queued work runs.
                        MainHost.Instance.IdleQueueProcessor.Add(
                            $"Aktuelle Seite (ID {pageId}) neu erstellen und in Preview aktualisieren, nach Bearbeiten in Spaltenansicht-Modal.",
                            () => { UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage); });
                    }
                }
            }
        }
    }
}
