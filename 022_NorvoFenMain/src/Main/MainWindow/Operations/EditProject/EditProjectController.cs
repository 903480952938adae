/*
 * Handles project-editing commands by opening modal dialogs owned by the currently active form and
 * acting on their results. On OK, changes are stored, every page of the host's project is marked
 * dirty with a reason text and a rebuild mode, the build command for the current page is routed,
 * and the owner's UI is refreshed. The settings dialogs reload general settings before opening and
 * again on cancel. They end by signalling that command state is dirty.
 */
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Project.Configuration.Configure;
using NorvoFen.Main.Project.PublishingSettings;
using NorvoFen.Main.Project.Settings.WebSettings;
using NorvoFen.Main.Shop;
using NorvoFen.Main.UserManagement.Main;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;
using NorvoFen.RuntimeGui.Progress;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Logging;


namespace NorvoFen.Main.Main.MainWindow.Operations.EditProject
{
    /// <summary>
    /// The controller for processing edit-project menu items.
    /// </summary>
    internal sealed class EditProjectController
    {
        /// <summary>
        /// The actual editor user interface to be updated on UI subjects.
        /// </summary>
        private readonly IUpdateUI _owner;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditProjectController"/> class.
        /// </summary>
        /// <param name="owner">The actual editor user interface to be updated on UI subjects.</param>
        public EditProjectController(IUpdateUI owner)
        {
            // The owner is refreshed after changes that may alter what the editor shows; the
            // static methods below never use it.
            _owner = owner;
        }

        /// <summary>
        /// Edits the web project title.
        /// </summary>
        public void EditWebProjectTitle()
        {
            // The using block disposes the form after the dialog closes, whichever button was
            // used.
            using (var dlg = new EditWebProjectTitleForm())
            {
                var dlgResult = dlg.ShowDialog(MainHost.GetIntelligentActiveForm());
                // Both OK and a real change are required, so pressing OK without editing anything
                // triggers no rebuild.
                if (dlgResult == DialogResult.OK && dlg.AnythingChanged)
                {
                    // A title change forces every page to do a smart rebuild, and then the current
                    // page is built at once.
                    MainHost.Instance.Project.DependencyManager.SetAllPagesDirty(
                        "Web-Projekt-Titel wurde geändert.",
                        PageSetDirtyMode.AllMustDoSmartRebuild);
                    UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);
                    _owner.PerformUpdateUI(); // @ zum Beispiel Baum neu zeichnen, falls Projektname darin enthalten wäre
                }
                // This check does not depend on AnythingChanged, so title settings can be opened
                // even when the title itself was left unchanged.
                if (dlgResult == DialogResult.OK && dlg.WantSettings)
                {
                    LayoutEditingQuickHelper.EditTitleSettings();
                }
            }
        }

        /// <summary>
        /// Toggles the inline-editing/preview visibility and triggers a diminished smart rebuild
        /// for all pages.
        /// </summary>
        public void TogglePreviewVisibility()
        {
            var ih = new PreviewVisibilityHelper(MainHost.Instance.Project);
            // Toggles between the two modes. Any other current value throws, which skips the dirty
            // marking and the rebuild below.
            ih.Mode = ih.Mode switch
            {
                MainWindowInlineEditingMode.InlineEditorActive => MainWindowInlineEditingMode.InlinePreviewActive,
                MainWindowInlineEditingMode.InlinePreviewActive => MainWindowInlineEditingMode.InlineEditorActive,
                _ => throw new ArgumentOutOfRangeException()
            };

            // The reason text contains the new mode, and pages may do a diminished smart rebuild
            // rather than the mandatory one used for title changes.
            MainHost.Instance.Project.DependencyManager.SetAllPagesDirty(
                $"Inline-Editing-Sichtbarkeit wurde geändert (Modus: „{ih.Mode}“).", PageSetDirtyMode.AllMayDoDiminishedSmartRebuild);
            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);
            _owner.PerformUpdateUI();
        }

        /// <summary>
        /// Edits the web settings.
        /// </summary>
        public void EditWebSettings()
        {
            var project = MainHost.Instance.Project;
            project.SettingsGeneral.Load();     // UI expects settings to be newly loaded (because some other dialogs may have changed some settings before)

            // These are snapshots taken before the dialog opens. For example, if cloud mode was
            // false before and true after OK, CloudManager is reinitialized; if it is unchanged,
            // no call is made.
            var wasCloudMode = project.CloudManager.IsCloudMode;
            var wasLockMode = project.ProjectLockManager.IsLockMode;
            var wasUrlRewritingActive = new UrlRewritingSettings(project).IsActive;

            using (var dlg = new EditWebSettingsForm())
            {
                if (dlg.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
                {
                    // Settings are persisted before the mode comparisons below, which read the
                    // project's current state.
                    project.SettingsGeneral.Store();
                    project.SettingsOutput.Store();
                    project.SettingsLayout.Store();
                    project.SettingsDynamic.Flush();

                    if (wasCloudMode != project.CloudManager.IsCloudMode)
                    {
                        project.CloudManager.Reinitialize();
                    }

                    if (wasLockMode != project.ProjectLockManager.IsLockMode)
                    {
                        project.ProjectLockManager.Reinitialize();
                    }
                    // The initial fill runs only when URL rewriting switches from inactive to
                    // active. If it was already active or stays off, this block is skipped.
                    if (!wasUrlRewritingActive)
                    {
                        var urlRewritingSettings = new UrlRewritingSettings(project);
                        if (urlRewritingSettings.IsActive)
                        {
                            var initialFiller = new UrlRewritingInitialDBFiller(project);
                            // The MustFill check avoids showing a progress window when there is
                            // nothing to fill.
                            if (initialFiller.MustFill)
                            {
                                // The worker calls CheckFill with the cancelable taken from the
                                // progress worker, and the Cancel button is enabled.
                                var par = new BackgroundWorkerLongProgressGuiParameters
                                {
                                    OwnerForm = MainHost.GetIntelligentActiveForm(),
                                    Worker = (sender, _) =>
                                    {
                                        var bw = (BackgroundWorkerLongProgress)sender;
                                        // Cancelling surfaces as OperationCanceledException and is
                                        // swallowed, so a cancelled fill lets the rest of the
                                        // settings flow continue.
                                        try { initialFiller.CheckFill(bw?.GetCancelable()); } catch (OperationCanceledException) { }

                                        // The fill runs synchronously inside the worker, so an
                                        // already completed task is returned.
                                        return Task.CompletedTask;
                                    },
                                    Text = "Bereite Apache-URL-Rewrite vor.",
                                    CancellationMode = BackgroundWorkerLongProgressCancellationMode.CancellableByCancelButton,
                                };
                                // The using block has an empty body, so any work the progress GUI
                                // performs happens during its construction or disposal.
                                using (new BackgroundWorkerLongProgressGui(par))
                                {
                                }
                            }
                        }
                    }
                    // Activation and deactivation are exclusive. Deactivation is asynchronous and
                    // is blocked on, so the UI update below runs only after it finishes.
                    if (dlg.ShopWasActivated)
                    {
                        EditShopController.ActivateShop(true);
                    }
                    else if (dlg.ShopWasDeactivated)
                    {
                        ZetaAsync.AsyncHelper.RunSync(() => EditShopController.DeactivateShopAsync(true));
                    }
                    _owner.PerformUpdateUI(); // reloads web project settings and eventually renders root page new (as change of web title could occur)
                    // Jetzt muss neu gebaut werden
                    if (dlg.NeedsRebuild)
                    {
                        // The dialog's own rebuild reason is embedded in quotes in the
                        // dirty-marking text.
                        project.DependencyManager.SetAllPagesDirty(
                            "Web-Settings wurden geändert (" + "„" + dlg.NeedsRebuildReason + "“" + ") und ein Rebuild wurde erzwungen.",
                            PageSetDirtyMode.AllMustDoSmartRebuild);
                        // When the shop was just activated, pages are still marked dirty but the
                        // build command is not routed here.
                        if (!dlg.ShopWasActivated)
                        {
                            UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);
                        }
                    }
                }
                else
                {
                    // Cancel reloads general settings so the in-memory values match storage again,
                    // dropping any edits the dialog made without storing them.
                    project.SettingsGeneral.Load();
                }
            }
            // This runs on both the OK and the cancel paths, after the dialog has been disposed.
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }

        /// <summary>
        /// The method is static, so it needs no controller instance. The flag is passed to the form
        /// to open it directly at its CSS styles section.
        /// </summary>
        public static void ConfigureWebProject(bool jumpDirectlyCssStyles = false)
        {
            MainHost.Instance.Project.SettingsGeneral.Load();     // UI expects settings to be newly loaded (because some other dialogs may have changed some settings before)
            using (var dlg = new ConfigureWebProjectForm())
            {
                dlg.JumpDirectlyCssStyles = jumpDirectlyCssStyles;
                if (dlg.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
                {
                    // A forced rebuild takes precedence. Only when no rebuild is needed does the
                    // lighter path set BuildStateModified, log the reason under "WebDep" and flush
                    // the dynamic settings.
                    if (dlg.NeedsRebuild)
                    {
                        MainHost.Instance.Project.DependencyManager.SetAllPagesDirty(
                            "Web-Projekt-Konfiguration wurden geändert und ein Rebuild wurde erzwungen: " +
                            "„" + dlg.NeedsRebuildReason + "“",
                            PageSetDirtyMode.AllMustDoSmartRebuild);
                        UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage);
                    }
                    else if (dlg.NeedsSetProjectBuildStateModified)
                    {
                        MainHost.Instance.Project.BuildStateModified = true;

                        LogCentral.Current["WebDep"].Info(
                           $"Build-State wurde geändert, weil Web-Projekt-Konfiguration geändert wurde: „{dlg.NeedsSetProjectBuildStateModifiedReason}“.");

                        MainHost.Instance.Project.SettingsDynamic.Flush();
                    }
                }
                else
                {
                    // As in EditWebSettings, cancelling reloads general settings to discard
                    // unsaved changes.
                    MainHost.Instance.Project.SettingsGeneral.Load();
                }
            }
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }

        public static void ShowUserManagement()
        {
            // The dialog result is ignored, and state is marked dirty however the dialog closes.
            using (var dlg = new UserManagementForm())
            {
                dlg.ShowDialog(MainHost.GetIntelligentActiveForm());
                UICommandRoutingEngine.Current.NotifyStateDirty();
            }
        }

        public void ConfigurePublishing()
        {
            using (var dlg = new ConfigurePublishingSkinnedWizardForm())
            {
                // Only OK refreshes the owner. Unlike the other dialogs, this path never calls
                // NotifyStateDirty.
                if (dlg.ShowDialog(MainHost.GetIntelligentActiveForm()) == DialogResult.OK)
                {
                    _owner.PerformUpdateUI();
                }
            }
        }
    }
}
