using Blazored.Modal;
using Blazored.Modal.Services;
using System;
using System.Threading;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Publishing.Configuration;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shop;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UserManagement;
using NorvoFen.Main.Websites.UI.Configuration;
using NorvoFen.Main.Websites.UI.ExtendedSettings;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.Project.EditProject
{
	#region class EditProjectController

	/// <summary>
	/// Klasse übernimmt Projekt-Bearbeitungsvorgänge, die im MainShellForm ausgelöst werden.
	/// </summary>
	internal sealed class EditProjectController
	{
		#region Fields

		/// <summary>
		/// Dialog-Besitzer.
		/// </summary>
		private MainShellForm _owner;

		/// <summary>
		/// Blazored-Modal-Service zur Anzeige moderner Dialoge.
		/// </summary>
		private IModalService _modal;
		#endregion

		#region Init

		/// <summary>
		/// Initialisierung.
		/// </summary>
		/// <param name="owner">Besitzer-Objekt (Window).</param>
		/// <param name="modal">Modal-Service für Blazored-Dialoge.</param>
		public EditProjectController(MainShellForm owner, IModalService modal)
		{
			_owner = owner;
			this._modal = modal;
		}
		#endregion

		#region Dialoge anzeigen

		/// <summary>
		/// Zeigt Dialog zur Umbenennung des Titels des aktuellen Projekts an.
		/// Nach erfolgreichem Umbenennen werden alle Seiten als zu erneuern markiert
		/// und die aktuelle Seite neu gebaut.
		/// </summary>
		public async Task EditWebProjectTitle()
		{
			ModalResult modalResult = await ConfigureWebProjectComponentHelper.ShowInlineWebProjectConfigurationComponent(_modal, ConfigureWebProjectInlineEditingMode.WebsiteName);
			if (modalResult.Cancelled)
				return;

			ConfigureWebProjectComponentResult? result = modalResult.GetData<ConfigureWebProjectComponentResult>();
			// Pages are marked dirty and rebuilt only when the dialog reports a rebuild; a title
			// change that the dialog flags as not needing one leaves the pages and preview
			// untouched.
			if (result?.NeedsRebuild == true)
			{
				WebProject project = MainHost.Instance.Project;
				project.DependencyManager.SetAllPagesDirty(
					"Web-Projekt-Titel wurde geändert.",
					PageSetDirtyMode.MustRebuildOnly);

				UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
					AppCommandTypes.BuildWebsiteCurrentPage,
					createLayoutRefreshBuildArgs());
				_owner.PerformUpdateUI(null);
			}

			// Runs even when no rebuild was needed, so a request for the advanced settings is
			// honoured after a plain rename; result may be null here, because only the rebuild
			// check above guards against it.
			result.OpenAdvancedSettingsIfRequested();
		}

		/// <summary>
		/// Zeigt Dialog zur Bearbeitung der erweiterten Webeinstellungen an.
		/// </summary>
		/// <returns>True, wenn die Einstellungen bearbeitet wurden, ansonsten False.</returns>
        public async Task<bool> EditWebSettings()
		{
			WebProject project = MainHost.Instance.Project;
			// Reloads the general settings before the dialog so it starts from stored values and
			// not from edits left over by an earlier cancelled dialog.
			project.SettingsGeneral.Load();

			// Vorzustand merken, um Notwendigkeit für Reinitialisierungen festzustellen.
			bool beforeCloudmode = project.CloudManager.IsCloudMode;
			bool beforeLockmode = project.ProjectLockManager.IsLockMode;
			// Taken before the dialog, so that below only a switch from off to on fills the
			// rewrite database; turning rewriting off, or leaving it on, never triggers a fill.
			bool beforeImageMode = new UrlRewritingSettings(project).IsActive;
			bool result = true;

			ModalResult modalResult = await ExtendedWebSettingsComponentHelper.ShowExtendedWebSettingsComponent(_modal);
			if (modalResult.Confirmed)
			{
				// A confirmed dialog must return its result; a missing one throws instead of
				// saving half-applied settings.
				ExtendedWebSettingsComponentResult result2 = modalResult.GetData<ExtendedWebSettingsComponentResult>() ?? throw new InvalidOperationException();

				// Einstellungen speichern.
				project.SettingsGeneral.Store();
				project.SettingsOutput.Store();
				project.SettingsLayout.Store();
				project.SettingsDynamic.Flush();

				// Reinitialisierung falls Cloud-Mode und/oder LockModus geändert wurden.
				if (beforeCloudmode != project.CloudManager.IsCloudMode)
					project.CloudManager.Reinitialize();
				if (beforeLockmode != project.ProjectLockManager.IsLockMode)
					project.ProjectLockManager.Reinitialize();

				// In den erweiterten Web-Settings wurde UrlRewriting auf AN geschaltet?
				// Dann ggf. ApacheHtaccessDB füllen.
				if (!beforeImageMode && new UrlRewritingSettings(project).IsActive)
				{
					UrlRewritingInitialDBFiller filler = new UrlRewritingInitialDBFiller(project);
					if (filler.MustFill == true)
					{
						await ShellLongProgressRunner.RunAsync(delegate (System.Threading.CancellationToken ct)
						{
                            filler.CheckFill(ct.ToCancelable());
							return Task.CompletedTask;
						}, "Bereite Apache-URL-Rewrite vor.");
					}
				}

				if (result2.WantShopActivate)
                {
                    // Shop activation runs before the UI refresh and rebuild, so both see the new
                    // shop state.
                    await EditShopController.ActivateShopIntelliAsync(_modal, _owner, force: true);
                }
                else if (result2.WantShopDeactivate)
                {
                    await EditShopController.DeactivateShopAsync();
                }

				// The UI is refreshed after any confirmed change, whether or not a rebuild
				// follows.
				_owner.PerformUpdateUI(null);

				if (result2.NeedsRebuild)
				{
					project.DependencyManager.SetAllPagesDirty(
						"Web-Settings wurden geändert („" + result2.NeedsRebuildReason + "“) und ein Rebuild wurde erzwungen.",
						PageSetDirtyMode.MustRebuildOnly);

					// Falls die SHOP-Settings geändert wurden, muss quasi der Build nochmal neu angestoßen werden.
					if (result2.WantShopActivate == false)
                    {
                        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
                    }
				}
				result = true;
			}
			else
			{
				// Cancel.
				project.SettingsGeneral.Load();
				result = false;
			}
			// Runs on both confirm and cancel, so command enabled states are re-evaluated either
			// way.
			UICommandRoutingEngine.Current.NotifyStateDirty();

			return result;
		}

		/// <summary>
		/// Zeigt Dialog zum Konfigurieren des Web-Projekts an.
		/// </summary>
		/// <param name="modal">Modal-Service für die Blazored-Dialoge.</param>
		/// <param name="owner">Besitzer-Objekt (Window). Default ist <c>null</c>.</param>
		/// <param name="jumpDirectlyCssStyles">True, falls direkt die "CSS-Datei(en)"-Seite angezeigt
		/// werden soll; sonst der normale Startschritt.</param>
		public static async Task ConfigureWebProject(IModalService modal, System.Windows.Forms.IWin32Window owner = null, bool jumpDirectlyCssStyles = false)
		{
			MainHost.Instance.Project.SettingsGeneral.Load();

			ModalResult modalResult = await ConfigureWebProjectComponentHelper.ShowWebProjectConfigurationComponent(modal, jumpDirectlyCssStyles);

			if (modalResult.Confirmed)
			{   
				// Prüfen, ob an den Einstellungen etwas geändert wurde,
				// falls ja, dann IdleQueue-Eintrag erstellen, der die Website und Seiten neu erstellt.
				ConfigureWebProjectComponentResult? result = modalResult.GetData<ConfigureWebProjectComponentResult>();

				if (result?.NeedsRebuild??false)
                {
                    // The rebuild is queued on the idle queue and not run at once, so it happens
                    // after the dialog has closed and the application is idle; result is captured
                    // by the delegate.
                    MainHost.Instance.IdleQueueProcessor.Add("BuildWebsiteCurrentPage", delegate ()
					{
						MainHost.Instance.Project.DependencyManager.SetAllPagesDirty(
							"Web-Projekt-Konfiguration wurden geändert und ein Rebuild wurde erzwungen: „"
								+ (result.NeedsRebuildReason + "“"),
							PageSetDirtyMode.MustRebuildOnly);

						UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
							AppCommandTypes.BuildWebsiteCurrentPage,
							createLayoutRefreshBuildArgs());
					});
				}
				else if (result?.NeedsSetProjectBuildStateModified ?? false)
				{
					MainHost.Instance.Project.BuildStateModified = true;
					LogCentral.Current["WebDep"].Info("Build-State wurde geändert, weil Web-Projekt-Konfiguration geändert wurde: „"
							+ (result.NeedsSetProjectBuildStateModifiedReason + "“."));
					// Flushes the dynamic settings so the modified build state is persisted
					// immediately.
					MainHost.Instance.Project.SettingsDynamic.Flush();
				}
				
			}
			else
			{
				//Änderung wurden verworfen...
				MainHost.Instance.Project.SettingsGeneral.Load();
			}
			UICommandRoutingEngine.Current.NotifyStateDirty();
		}

		#region createLayoutRefreshBuildArgs

		/// <summary>
		/// Liefert UI-Befehl-Argumente für einen Layout-Refresh-Export inklusive Ressourcen.
		/// </summary>
		/// <returns>UI-Befehl-Argumente für einen Layout-Refresh-Export.</returns>
		private static UICommandArgs createLayoutRefreshBuildArgs()
		{
			// Layout-refresh output including resources, so that style and layout changes reach
			// the preview and not only the page content.
			return new UICommandArgs()
				.SetValue("outputFlavor", OutputFlavor.LayoutRefresh)
				.SetValue("withResources", true);
		}
		#endregion
		/// <summary>
		/// Zeigt Dialog zur Benutzerverwaltung des Web-Projekts an.
		/// Anschließend wird die UICommandRoutingEngine aktualisiert.
		/// </summary>
		/// <param name="modal">Modal-Service für die Blazored-Dialoge.</param>
		public static async Task ShowUserManagement(IModalService modal)
		{
			await UserManagementComponentHelper.ShowUserManagementComponent(modal);
			UICommandRoutingEngine.Current.NotifyStateDirty();
		}

		#endregion

		#region ConfigurePublishing

		/// <summary>
		/// Zeigt Dialog zum Konfigurieren des Publishings an.
		/// </summary>
		/// <param name="onAfterFinishedSuccessfully">Aufruf-Hook nach erfolgreichem Ende.</param>
		public async Task ConfigurePublishing(System.Func<Task> onAfterFinishedSuccessfully)
		{
			ModalResult modalResult = await ConfigurePublishingComponentHelper.ShowConfigurePublishingComponent(_modal);
			 
			if (modalResult.Confirmed)
            {
				_owner.PerformUpdateUI(null);

				// The hook is optional and runs only after a confirmed dialog and the UI refresh.
				if (onAfterFinishedSuccessfully != null)
					await onAfterFinishedSuccessfully();
			}
		}
		#endregion
	}
	#endregion
}
