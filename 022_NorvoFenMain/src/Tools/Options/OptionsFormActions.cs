/*
 * Builds the entries of the options form's action list and runs the one the user picks. Fill
 * creates one WebProjectSimpleActionToPerform per action, wraps it and appends it to the list box,
 * then PerformAction runs the chosen entry. Each action can have up to three steps: a foreground
 * step before the work, a background step shown under a progress GUI, and a foreground step after
 * it. Lambdas in Fill capture local variables, so a value set in a background step can be read by
 * the same action's after step. Most entries are added only for a loaded project, and some only
 * for a manufacturer installation.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.BuildPublish.UserInformation;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Main;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Project.Moving;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;
using NorvoFen.Main.ProjectSending;
using NorvoFen.Main.Tools.SearchAndReplace;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBase.Images.Compression;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.FileContentProcessing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.ServerBackend.Controllers;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Actions;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Preparing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;

using NorvoFen.LicensingV16;

using NorvoFen.RuntimeApp.AppHost;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;

using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using LicenseManager = NorvoFen.LicensingV16.LicenseManager;

namespace NorvoFen.Main.Tools.Options
{
    /// <summary>
    /// Holds the options form and its list box. Fill puts the actions into the list, and
    /// PerformAction runs one of them with the form as owner of its dialogs. Fill has to run before
    /// any entry can be picked.
    /// </summary>
    internal sealed class OptionsFormActions
    {
        /// <summary>
        /// Owner of every message box, folder dialog and progress window the actions open. Several
        /// actions also set its DialogResult or DialogCloseAction, or close it.
        /// </summary>
        private OptionsForm _form;
        /// <summary>
        /// Fill only ever adds items here, and every item is a
        /// WebProjectSimpleActionToPerformWrapper.
        /// </summary>
        private ListBoxWithoutFocusRectangle _listBox;
        public OptionsFormActions(OptionsForm _form, ListBoxWithoutFocusRectangle _listBox)
        {
            this._form = _form;
            this._listBox = _listBox;
        }

        /// <summary>
        /// Füllt die Liste aller auszuführenden Aktionenmit Eintrgen auf.
        /// </summary>
        public void Fill()
        {
            WebProject project = MainHost.Instance.Project;

            // Has a background step only. It clears the persisted dismissals of build/publish
            // alerts and resets the usage of the hosting information message box, so both can
            // appear again.
            addActionToList(new WebProjectSimpleActionToPerform(project,
                Resources.OptionsForm_initializeTab_Action01_Name, string.Empty,
                null,
                delegate
                {
                    new BuildPublishAlertController().DeleteAllPersistedDismisses();
                    ProducerHostingInformationMessageBoxForm.ResetUsage();
                    return new BackgroundThreadActionResult();
                },
                null));

            if (LicenseManager.Instance.IsManufacturerInstallation)
            {
                // Has a foreground step only, because the dummy alert is UI and has to open on the
                // calling thread. The after step is null.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                   "Beispiel-Meldungsfenster anzeigen", string.Empty,
                   delegate
                    {
                        new BuildPublishAlertController().ShowDummyAlert();
                        return new ForegroundThreadBeforeActionResult();
                    },
                    null,
                    null));
            }


            // Every action below reads the project's settings, dependency manager or folders, so
            // none of them is offered without a loaded project.
            if (project != null && project.IsLoaded)
            {
                // The background step does nothing and returns an empty result. The after step
                // does not open the move wizard itself. It stores a callback in the form's
                // DialogCloseAction and closes the form with OK, so the wizard can run against the
                // main window after the options form is gone.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    "Datenbank verschieben", string.Empty,
                    null,
                    delegate
                    {
                        return new BackgroundThreadActionResult();
                    },
                    delegate
                    {
                        // The callback receives the main shell form. It activates that form and
                        // shows the wizard modally while UI command routing is paused. Afterwards
                        // it refreshes the main UI and marks the command state dirty, because the
                        // project's storage may have changed.
                        _form.DialogCloseAction = delegate(MainShellForm mainForm)
                        {
                            ActivationHelper.Activate(mainForm);

                            using (new UICommandRoutingIdlePauser())
                            {
                                using (MoveProjectFromToSqlServerSkinnedWizardForm f = new MoveProjectFromToSqlServerSkinnedWizardForm())
                                {
                                    f.ShowDialog(mainForm);

                                    mainForm.PerformUpdateUI(null);
                                    UICommandRoutingEngine.Current.NotifyStateDirty();
                                }
                            }
                        };

                        _form.DialogResult = DialogResult.OK;
                        _form.Close();
                    }));

                // Read once while the list is filled. The publishing actions below use this
                // captured value and do not look it up again when they run.
                WebPublishingServer publishingServer = project.SettingsPublishing.PublishingServer;

                // Removing published data is offered only when the target is a local file system,
                // and only if the project was published at least once.
                if ((publishingServer != null) && (publishingServer.WebPublishingProtocol == RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.SimpleLocalFileSystem) && project.WasEverPublished)
                {
                    // Captured by both lambdas. The background step sets it only after
                    // RemoveAllFromServer returns, so the success message is skipped if that call
                    // throws.
                    bool success = false;

                    addActionToList(new WebProjectSimpleActionToPerform(project,
                        Resources.SR_AdvancedWebSettingsForm_Action15, string.Empty,
                        null,
                        delegate
                        {
                            NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.PublishingHelper.RemoveAllFromServer(publishingServer, new SimpleWwwAddressHolder(project.SettingsGeneral.WwwAddress));

                            success = true;
                            return new BackgroundThreadActionResult();
                        },
                        delegate
                        {
                            if (success)
                            {
                                MainHost.Instance.MessageBoxShow(_form, Resources.OptionsFormActions_DataRemovedSuccessfully, RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        },
                        true));
                }

                // Recalculates all symlinked content in the background. The four controllers run
                // in order: articles, paragraph columns, paragraphs, containers. The after step is
                // empty. CancellationMode is set to NoCancellation, so the progress GUI gets no
                // cancellation path for this work.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    Resources.SR_AdvancedWebSettingsForm_Action16, string.Empty,
                    null,
                    delegate
                    {
                        // The mass-symlink setting is applied to a clone, which leaves
                        // StoreInformation.All itself unchanged.
                        StoreInformation storeInformation = StoreInformation.All.Clone();
                        storeInformation.ConfigureForMassSymlinkOperations(false);

                        new SymlinkArticleRecalculateAllController(null, project).RealculateAll(storeInformation);
                        new SymlinkParagraphColumnRecalculateAllController(null, project).RealculateAll(storeInformation);
                        new SymlinkParagraphRecalculateAllController(null, project).RealculateAll(storeInformation);
                        new SymlinkContainerRecalculateAllController(null, project).RealculateAll(storeInformation);

                        return new BackgroundThreadActionResult();
                    },
                    delegate(ForegroundThreadBeforeActionResult a, BackgroundThreadActionResult b, WebProject c)
                    {
                    },
                  true)
                   { CancellationMode = BackgroundWorkerLongProgressCancellationMode.NoCancellation });

                // Offered only when a publishing server exists and reports that its requirements
                // can be checked.
                if ((publishingServer != null) && publishingServer.CanCheckServerRequirements())
                {
                    // Shared between the two lambdas. The background step fills it with the
                    // capability check results, and the after step passes them to HandleResult on
                    // the foreground thread.
                    NorvoFen.RuntimeBusinessLogic.Publishing.Requirements.WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[] items = null;

                    addActionToList(new WebProjectSimpleActionToPerform(project,
                        "Serveranforderungen prüfen", string.Empty,
                        null,
                        delegate
                        {
                            items = HighLevelWebServerCapabilitiesTester.CheckCapabilities(project, null);
                            return new BackgroundThreadActionResult();
                        },
                        delegate
                        {
                            HighLevelWebServerCapabilitiesTester.HandleResult(items, null);
                        }
                    ));
                }

                // Runs entirely in the foreground step. Background and after steps are null, and
                // the two trailing flags are false. The replace dialog is seeded from the current
                // selection in the main window's page tree.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    Resources.SR_AdvancedWebSettingsForm_Action18Name, string.Empty,
                    delegate
                    {
                        using (ReplaceForm f = new ReplaceForm())
                        {
                            // The selection of the main window's page tree.
                            var selection = MainHost.Instance.ApplicationContext.MainForm.Context.PagesAndPreview.TreeSelectionInformation;

                            // With a null selection both null-conditional comparisons are false,
                            // and the dialog opens without an initial folder or page.
                            if (selection?.SelectionMode == TreeSelectionMode.ProjectFolder)
                            {
                                f.InitializeWithProjectFolder(selection.ProjectFolder);
                            }
                            else if (selection?.SelectionMode == TreeSelectionMode.Page)
                            {
                                f.InitializeWithPage(selection.Page);
                            }

                            // When the user confirms a result, the options form gets DialogResult
                            // Cancel, which closes a modally shown form. The main tree then
                            // navigates to the selected article on its page.
                            if (f.ShowDialog(_form) == DialogResult.OK)
                            {
                                _form.DialogResult = DialogResult.Cancel;

                                Shell.UI.Main.BusinessLogic.MainTreeGotoController.Goto(new PageContent.UI.ColumnView.GotoSelectInfo()
                                {
                                    PageID = f.SelectedPageID,
                                    ID = f.SelectedArticleID,
                                    Type = AreaNodeType.Article
                                });
                            }
                        }

                        return new ForegroundThreadBeforeActionResult();
                    },
                    null,
                    null,
                    false,
                    false));

                // Sends the project from the foreground step. Because it has no background or
                // after step, PerformAction only refreshes the form afterwards.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    Resources.SR_AdvancedWebSettingsForm_Action16Name, string.Empty,
                    delegate
                    {
                        ProjectSendingActionController.SendProject(project, true, true);
                        return new ForegroundThreadBeforeActionResult();
                    },
                    null,
                    null,
                    false,
                    false));

                // Marks every page as built in the dependency manager. The string is the reason
                // passed along with the change. Only the background step is given.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    Resources.SR_AdvancedWebSettingsForm_Action01Name, string.Empty,
                    null,
                    delegate
                    {
                        project.DependencyManager.SetAllPagesBuilt("Manuelle Aktion durch Benutzer ausgelöst.");
                        return new BackgroundThreadActionResult();
                    },
                    null,
                    true));

                // The reverse of the previous action. It marks all pages dirty, recursively, with
                // an explanatory reason string.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    Resources.SR_AdvancedWebSettingsForm_Action02Name, string.Empty,
                    null,
                    delegate
                    {
                        project.DependencyManager.SetAllPagesDirty("Alle Seiten wurden explizit via Aktion vom Benutzer als geändert markiert.", PageSetDirtyMode.Recursively);
                        return new BackgroundThreadActionResult();
                    },
                    null,
                    true));

                // Diagnostic and maintenance entries for manufacturer installations only.
                if (LicenseManager.Instance.IsManufacturerInstallation)
                {
                    // The background step only queues a thread pool work item that throws
                    // ZpMainException, and then returns at once. The exception is raised later on
                    // a pool thread, not inside the progress worker.
                    addActionToList(new WebProjectSimpleActionToPerform(project,
                        Resources.SR_AdvancedWebSettingsForm_Action06Name, string.Empty,
                        null,
                        delegate
                        {
                            ThreadPoolManager.Instance.QueueWorkItem("Manually throwing exception.",
                                delegate
                                {
                                    throw new ZpMainException(Resources.ManualException);
                                });
                            return new BackgroundThreadActionResult();
                        }));

                    // Clears the layout and variant folder names and persists them with Store. The
                    // project is then left without a layout folder selection.
                    addActionToList(new WebProjectSimpleActionToPerform(project,
                        Resources.SR_AdvancedWebSettingsForm_Action10Name, string.Empty,
                        null,
                        delegate
                        {
                            project.SettingsLayout.LayoutFolderName = null;
                            project.SettingsLayout.VariantFolderName = null;

                            project.SettingsLayout.Store();

                            return new BackgroundThreadActionResult();
                        },
                        null));
                }

                // Runs the HTML cleanup that replaces non-breaking spaces in every article of the
                // project, in the background.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    Resources.SR_AdvancedWebSettingsForm_Action13Name, string.Empty,
                    null,
                    delegate
                    {
                        new HtmlCleanupController(project).ReplaceNbspInAllArticles();

                        return new BackgroundThreadActionResult();
                    },
                    null,
                    true));

                // Removes all empty containers, paragraphs and columns of the project in one
                // background call.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    "Leere Reihen und Spalten in LiveView löschen", string.Empty,
                    null,
                    delegate
                    {
                        ParagraphDeletionController.DeleteAllEmptyContainersAndParagraphsAndColumns(project);

                        return new BackgroundThreadActionResult();
                    },
                    null,
                    true));

                // Foreground only. It edits the web service proxy in a dialog that starts from the
                // current proxy. The form is disposed in the finally block even if showing it
                // throws. The new proxy is applied only when the user confirms. Returning Continue
                // = false makes PerformAction stop right after this step, and the form refresh is
                // skipped too.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    Resources.SR_AdvancedWebSettingsForm_Action130Name, string.Empty,
                    () =>
                    {
                        ConfigureWebServiceProxyServerForm frm = new ConfigureWebServiceProxyServerForm();
                        frm.IsStandalone = true;
                        frm.SetProxySettings(WebServiceManager.Current.WebProxy);

                        try
                        {
                            frm.CanCenterToParent = true;

                            if (frm.ShowDialog(_form) == DialogResult.OK)
                            {
                                WebServiceManager.Current.SetProxySettings(frm.GetWebProxy());
                            }
                        }
                        finally
                        {
                            frm.Dispose();
                        }

                        return new ForegroundThreadBeforeActionResult() { Continue = false };
                    }
                ));

                // The window handle is taken once, while the list is filled, from the active form
                // at that time. The packaging lambda below captures it as the parent window
                // handle.
                if (LicenseManager.Instance.IsManufacturerInstallation)
                {
                    IntPtr handle = MainHost.GetIntelligentActiveForm().Handle;

                    // The foreground step asks for a target folder, starting in My Documents, and
                    // passes it on in the result's Tag. If the dialog is cancelled, Tag stays null
                    // and the background step does nothing.
                    addActionToList(new WebProjectSimpleActionToPerform(project,
                        Resources.SR_AdvancedWebSettingsForm_Action09Name, string.Empty,
                        delegate
                        {
                            // Disposed in the finally block, so the dialog is released on both the
                            // OK return path and the fall-through path.
                            FolderBrowserDialog folder = new FolderBrowserDialog();
                            folder.ShowNewFolderButton = false;
                            folder.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                            folder.Description = Resources.Str_UIHelper_PleaseSelectAFolder;

                            try
                            {
                                if (folder.ShowDialog(_form) == DialogResult.OK)
                                {
                                    return new ForegroundThreadBeforeActionResult() { Tag = folder.SelectedPath };
                                }
                            }
                            finally
                            {
                                folder.Dispose();
                            }

                            return new ForegroundThreadBeforeActionResult();
                        },
                        delegate(ForegroundThreadBeforeActionResult result, WebProject _, Cancelable _)
                        {
                            // Builds a preparation controller context from the project context,
                            // the layout and widget downloaders, logging, the host as backup
                            // environment and the captured handle. It then prepares the projects
                            // for packaging into the selected folder.
                            if (result.Tag != null)
                            {
                                new WebProjectPreparationController(
                                    new WebProjectPreparationControllerContext()
                                    {
                                        Context = project.Context,
                                        LayoutDownloader = new LayoutDownloadController(),
                                        WidgetDownloader = new WidgetDownloadController(),
                                        LoggingInfos = LogFileManager.LoggingInfos,
                                        BackupEnvironment = MainHost.Instance,
                                        UpgradeModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("upgrade", null),
                                        ParentWindowHandle = handle,
                                        GetOnlineCommandUrl = RuntimeAppBaseHost.GetOnlineCommandUrl
                                    }).PrepareProjectsForPackagingByManufacturerToCustomer(result.Tag as string);
                            }

                            return new BackgroundThreadActionResult();
                        },
                        null));

                    // Lossless image compression for a folder the user picks. The dialog starts at
                    // the project's base folder, and the path travels in the foreground result's
                    // Tag.
                    addActionToList(new WebProjectSimpleActionToPerform(project,
                        Resources.SR_AdvancedWebSettingsForm_Action14Name, string.Empty,
                        delegate
                        {
                            FolderBrowserDialog folder = new FolderBrowserDialog();
                            folder.ShowNewFolderButton = false;
                            folder.SelectedPath = project.BaseFolderPath.FullName;
                            folder.Description = Resources.Str_UIHelper_PleaseSelectAFolder;

                            try
                            {
                                if (folder.ShowDialog(_form) == DialogResult.OK)
                                {
                                    return new ForegroundThreadBeforeActionResult() { Tag = folder.SelectedPath };
                                }
                            }
                            finally
                            {
                                folder.Dispose();
                            }

                            return new ForegroundThreadBeforeActionResult();
                        },
                        delegate(ForegroundThreadBeforeActionResult result, WebProject _, Cancelable _)
                        {
                            // A null Tag means the folder dialog was cancelled, and nothing is
                            // compressed.
                            if (result.Tag != null)
                            {
                                ImageCompressor.CompressImagesInFolder(
                                    new ImageInFolderCompressorInput()
                                    {
                                        FolderPath = new System.IO.DirectoryInfo(result.Tag as string),
                                        Message = new StringBuilder(),
                                        Lossy = false
                                    }
                                );
                            }

                            return new BackgroundThreadActionResult();
                        },
                        delegate(ForegroundThreadBeforeActionResult _, BackgroundThreadActionResult result, WebProject _)
                        {
                            // The after step throws ZpMainException if the background result's Tag
                            // holds a non-empty string. A null or empty Tag ends the action
                            // normally.
                            string txt = result.Tag as string;

                            if (!string.IsNullOrEmpty(txt))
                            {
                                throw new ZpMainException(txt);
                            }
                        }));

                    // Same flow as the previous action. The only difference is Lossy = true, which
                    // selects lossy compression.
                    addActionToList(new WebProjectSimpleActionToPerform(project,
                        Resources.SR_AdvancedWebSettingsForm_Action14bName, string.Empty,
                        delegate
                        {
                            FolderBrowserDialog folder = new FolderBrowserDialog();
                            folder.ShowNewFolderButton = false;

                            folder.SelectedPath = project.BaseFolderPath.FullName;

                            folder.Description = Resources.Str_UIHelper_PleaseSelectAFolder;

                            try
                            {
                                if (folder.ShowDialog(_form) == DialogResult.OK)
                                {
                                    return new ForegroundThreadBeforeActionResult() { Tag = folder.SelectedPath };
                                }
                            }
                            finally
                            {
                                folder.Dispose();
                            }

                            return new ForegroundThreadBeforeActionResult();
                        },
                        delegate(ForegroundThreadBeforeActionResult result, WebProject _, Cancelable _)
                        {
                            if (result.Tag != null)
                            {
                                ImageCompressor.CompressImagesInFolder(
                                    new ImageInFolderCompressorInput()
                                    {
                                        FolderPath = new System.IO.DirectoryInfo(result.Tag as string),
                                        Message = new StringBuilder(),
                                        Lossy = true
                                    }
                                );
                            }

                            return new BackgroundThreadActionResult();
                        },
                        delegate(ForegroundThreadBeforeActionResult _, BackgroundThreadActionResult result, WebProject _)
                        {
                            string txt = result.Tag as string;

                            if (!string.IsNullOrEmpty(txt))
                            {
                                throw new ZpMainException(txt);
                            }
                        }));
                }

                // The shop key action is offered only while the shop settings say an online shop
                // is wanted. A fresh ShopSettingsController is built both for this check and when
                // the key is generated.
                if (new ShopSettingsController(MainHost.Instance.ShopContext).WantOnlineShop)
                {
                    addActionToList(new WebProjectSimpleActionToPerform(project,
                        "Neuen Shop-Zugriffsschlüssel generieren", string.Empty,
                        delegate
                        {
                            // Continue is true only if the user presses the custom confirm button.
                            // Cancel is the default button. Otherwise PerformAction stops before
                            // the background step, and no new key is generated.
                            return new ForegroundThreadBeforeActionResult() { Continue = MainHost.Instance.MessageBoxShow(_form, "Wenn Sie jetzt einen neuen Schlüssel generieren, sind die bisherigen Bestellungen und Kunden im Shop nicht mehr sichtbar.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.OK, "Schlüssel generieren", DialogResult.Cancel, Resources.SR_Cancel) == DialogResult.OK };
                        },
                        delegate
                        {
                             new ShopSettingsController(MainHost.Instance.ShopContext).GenerateNewServerApiKey();
                            return new BackgroundThreadActionResult();
                        },
                        null,
                        false));
                }

                // Added for every loaded project. It uses the same confirm-then-generate pattern
                // as the shop key, applied to the server backend's API key.
                addActionToList(new WebProjectSimpleActionToPerform(project,
                    "Neuen Server-Zugriffsschlüssel generieren", string.Empty,
                    delegate
                    {
                        return new ForegroundThreadBeforeActionResult() { Continue = MainHost.Instance.MessageBoxShow(_form, "Wenn Sie jetzt einen neuen Schlüssel generieren, sind die bisherigen Server-Einstellungen (z. B. Bewertungen im Bewertungs-Widget) nicht mehr sichtbar.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.OK, "Schlüssel generieren", DialogResult.Cancel, Resources.SR_Cancel) == DialogResult.OK };
                    },
                    delegate
                    {
                        new ServerBackendSettingsController(project, MainHost.Instance).GenerateNewServerApiKey();
                        return new BackgroundThreadActionResult();
                    },
                    null));
            }
        }

        /// <summary>
        /// Runs the steps of one list entry in a fixed order: an optional confirmation, the
        /// foreground step, the background step under a progress GUI, the after step, then a form
        /// refresh. It returns false when the user declines or the foreground step sets Continue to
        /// false, and true otherwise. Any other object than a wrapper makes the cast throw.
        /// </summary>
        public bool PerformAction(object rawAction)
        {
            WebProjectSimpleActionToPerformWrapper action = (WebProjectSimpleActionToPerformWrapper)rawAction;

            // If MainHost.Instance is null, the null-conditional call yields null, which is not
            // OK. So an action that needs confirmation is then refused without showing anything.
            if (action.Action.NeedConfirm && (MainHost.Instance?.MessageBoxShow(new MyMessageBoxInformation()
            {
                Owner = _form,
                Text = "Möchten Sie die ausgewählte Aktion wirklich ausführen?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.OKCancel,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2,
            }.SetButtonText(DialogResult.OK, Resources.SR_Perform).SetButtonText(DialogResult.Cancel, Resources.SR_Cancel)) != DialogResult.OK))
            {
                return false;
            }

            action.Action.ExecuteForegroundBeforeAction();

            // A null foreground result counts as continue. Only an explicit Continue of false
            // stops the action here.
            if (action.Action.ForegroundBeforeResult?.Continue == false)
            {
                return false;
            }

            // Actions built without a background delegate go straight to the after step, with no
            // progress window.
            if (action.Action.HasBackgroundAction)
            {
                BackgroundWorkerLongProgressGuiParameters p = new BackgroundWorkerLongProgressGuiParameters();
                // The worker runs the background step synchronously and returns a completed task.
                // The Cancelable polls the worker's CancellationPending flag each time the step
                // asks, and maps it to Cancel or Proceed.
                p.Worker = delegate (object sender, DoWorkEventArgs a)
                {
                    BackgroundWorkerLongProgress bw = (BackgroundWorkerLongProgress)sender;

                    action.Action.ExecuteBackgroundAction(new Cancelable(delegate { return (bw.CancellationPending ? CancelMode.Cancel : CancelMode.Proceed); }));

                    return Task.CompletedTask;
                };

                p.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
                p.CallAsynchronWithGui = action.Action.ShowProgress;
                // The action's own cancellation mode is converted to the progress GUI enum.
                // CancelSynchronousTaskDialog is the default, so the mode is unchanged unless an
                // action overrides it, as the symlink action does with NoCancellation.
                p.CancellationMode = ConvertHelper.ToEnum(action.Action.CancellationMode, BackgroundWorkerLongProgressCancellationMode.CancelSynchronousTaskDialog);
                p.OwnerForm = _form;

                // The block has no body. All of the GUI object's work happens while it is
                // constructed and disposed, and the after step only runs once both have returned.
                using (new BackgroundWorkerLongProgressGui(p))
                {
                }
            }

            action.Action.ExecuteForegroundAfterAction();

            // Refreshes the options form after every action that ran to the end.
            _form.PerformUpdateUI(null);

            return true;
        }

        /// <summary>
        /// Wraps the action before adding it, so the list holds wrappers whose ToString yields the
        /// action's name.
        /// </summary>
        private void addActionToList(
            WebProjectSimpleActionToPerform actionToPerform
            )
        {
            WebProjectSimpleActionToPerformWrapper wrapped = new WebProjectSimpleActionToPerformWrapper(actionToPerform);
            _listBox.Items.Add(wrapped);
        }

        /// <summary>
        /// Ties a list item to its action. PerformAction casts the selected item back to this type
        /// to get at Action.
        /// </summary>
        internal class WebProjectSimpleActionToPerformWrapper
        {
            public WebProjectSimpleActionToPerformWrapper(WebProjectSimpleActionToPerform action)
                : base()
            {
                this.Action = action;
            }

            internal WebProjectSimpleActionToPerform Action { get; }

            /// <summary>
            /// Returns the action's name, so anything that shows items by their ToString displays
            /// that name.
            /// </summary>
            public override string ToString()
            {
                return Action.Name;
            }
        }
    }
}
