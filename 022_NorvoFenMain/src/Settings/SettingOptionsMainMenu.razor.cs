/*
 * Renders the settings panel as a hand-built render tree of button columns for website, media,
 * backup and advanced actions. Three cached flags decide which columns and buttons appear.
 * recalculateUpdateUI derives them whenever parameters are set, and again whenever the injected
 * context reports a project load, a project close or a license change; those subscriptions are
 * added on initialization and removed in Dispose. The click handlers do not run their work
 * directly. They queue it on the host's idle queue, where it either routes an application command
 * or opens a modal through this.Modal. Opening the layout designer adds a busy flag and a loading
 * panel so the button stays disabled until the designer reports it is visible or the opening
 * fails.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.HyperLinkChecking;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Project.TimePlanning;
using NorvoFen.Main.Project.UI.InternalLists;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shop;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Settings;

/// <summary>
/// »Einstellungen«.
/// Sections: »Website«, »Medien«, »Backup«, »Erweitert«.
/// </summary>
public class SettingOptionsMainMenu : MainComponentRootPanelsBase, IDisposable
{
	/// <summary>
	/// Injected context that supplies the communication events, the project permission flags and
	/// the main form passed to the dialogs.
	/// </summary>
	[Inject]
	private MainFormContext Context { get; set; }
	/// <summary>
	/// Cached for rendering; when false, only the backup column is drawn and it holds just the
	/// restore button.
	/// </summary>
	private bool isWebProjectLoaded;
	/// <summary>
	/// True only when inline editing allows changes, the build/publish controller exists and is
	/// idle, and the project does not already have a shop.
	/// </summary>
	private bool canActivateShop;
	/// <summary>
	/// Controls whether the »Benutzer« button appears in the advanced column.
	/// </summary>
	private bool canUserManagement;

	/// <summary>
	/// Recomputes all three flags from the host's current project, shop context, license and build
	/// state; callers must trigger a render afterwards for the change to show.
	/// </summary>
	private void recalculateUpdateUI()
	{
		BuildPublishUIController buildPublishUIController = BuildPublishUIController.Instance;
		// A missing controller instance counts as not idle, so shop activation stays hidden until
		// the controller exists.
		bool isIdle = buildPublishUIController != null && buildPublishUIController.IsIdle;

		WebProject webProject = MainHost.Instance.Project;
		ShopContext shopContext = MainHost.Instance.ShopContext;

		this.isWebProjectLoaded = webProject.IsLoaded;
		// The && short-circuit means the shop settings controller is created only when a project
		// is loaded; for example, a loaded shop-master project that wants an online shop gives
		// hasShop true, which hides »Shop aktivieren«.
		bool hasShop = isWebProjectLoaded && new ShopSettingsController(shopContext).WantOnlineShop && Context.Project.IsShopMaster;
		this.canActivateShop = Context.Project.InlineEditingAllowsChanges && isIdle && !hasShop;

		// All five conditions must hold: a loaded project, the licensed feature, administrator
		// rights, user management not disabled in the general settings, and inline editing
		// allowing changes.
		this.canUserManagement = isWebProjectLoaded && LicenseManager.Instance.HasFeature(FeatureTypes.UserManagement)
			&& Context.Project.IsAdministrator && !webProject.SettingsGeneral.UserManagementDisabled && Context.Project.InlineEditingAllowsChanges;
	}

	[Parameter]
	public EventCallback WantCloseMe { get; set; }

	[Parameter]
	public EventCallback WantRebuildNavigationMainMenu { get; set; }

	/// <summary>
	/// Each handler added here has a matching Remove in Dispose, so the two lists must be kept in
	/// step or the context keeps references to a disposed component.
	/// </summary>
	protected override async Task OnInitializedAsync()
	{
		Context.Communication.OnProjectLoaded.Add(OnProjectLoaded, true);
		Context.Communication.OnProjectClosed.Add(OnProjectClosed, true);
		Context.Communication.OnLicenseChanged.Add(OnLicenseChanged, true);
		await base.OnInitializedAsync();
	}

	protected override async Task OnParametersSetAsync()
	{
		// Runs before each render triggered by the parent, so the flags match the current project
		// state.
		recalculateUpdateUI();
		await base.OnParametersSetAsync();
	}

	private async Task CloseMe()
	{
		await this.WantCloseMe.InvokeAsync();
	}

	private void ExecuteWebsiteSettings()
	{
		// The string is the queue entry's label; the dialog itself opens only when the queue runs
		// the entry.
		MainHost.Instance.IdleQueueProcessor.AddAsync("Website settings.", async () =>
		{
			await EditProjectController.ConfigureWebProject(this.Modal, this.Context.MainForm);
		});
	}

	/// <summary>
	/// Blocks repeated clicks while the designer opens and switches the button to its disabled,
	/// hourglass look.
	/// </summary>
	private bool layoutOpening = false;

	/// <summary>
	/// Opens the layout designer. The loading panel is hidden and the button is enabled again
	/// as soon as the designer reports that it is visible, or when opening fails.
	/// </summary>
	private async Task ExecuteLayout()
	{
		// A second click that arrives while the designer is still opening is ignored.
		if (layoutOpening)
		{
			return;
		}
		layoutOpening = true;
		// Renders the disabled state at once, before the loading panel is shown.
		await InvokeAsync(StateHasChanged);
		await LoadingPanelShowHideGuard.Show("Layout-Designer wird geöffnet…");
		// Local latch so the loading panel is hidden and the flag reset only once, whether the
		// designer callback or the failure path gets there first.
		bool openingFeedbackHidden = false;

		async Task hideOpeningFeedback()
		{
			if (!openingFeedbackHidden)
			{
				openingFeedbackHidden = true;
				await LoadingPanelShowHideGuard.Hide();
				// Goes through InvokeAsync because this can run from the queued work rather than
				// on the component's dispatcher.
				await InvokeAsync(() =>
				{
					layoutOpening = false;
					StateHasChanged();
				});
			}
		}

		MainHost.Instance.IdleQueueProcessor.AddAsync("Layout.", async () =>
		{
			try
			{
				// hideOpeningFeedback is handed to the designer so it can end the busy state once
				// it reports that it is visible.
				await LayoutEditingUIController.ConfigureLayoutHybrid(
					this.Modal,
					MainHost.Instance.Project,
					null,
					this.Context.MainForm,
					hideOpeningFeedback);
			}
			catch (Exception)
			{
				// On failure the panel is hidden and the button re-enabled before rethrowing, so
				// the button does not stay disabled.
				await hideOpeningFeedback();
				throw;
			}
		});
	}

	private void ExecuteCheckLinks()
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Check hyperlinks.", async () =>
		{
			await CheckHyperLinksWizardComponentHelper.Show(this.Modal);
		});
	}

	private void ExecuteReminders()
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Erinnerungen.", async () =>
		{
			await TimePlanningUIController.ShowAll(this.Modal);
		});
	}

	private void ExecuteImageAssets()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Image assets.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowImageManagement);
		});
	}

	private void ExecuteFileAssets()
	{
		MainHost.Instance.IdleQueueProcessor.Add("File assets.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowFileManagement);
		});
	}

	private void ExecuteAttributes()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Show attributes.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowAttributes);
		});
	}

	private void ExecuteConfigureBackup()
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Configure Backup.", async () =>
		{
			await BackupUIController.ConfigureBackups(this.Modal);
		});
	}

	private void ExecuteCreateBackup()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Create Backup.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.CreateBackup);
		});
	}

	private void ExecuteRestoreBackup()
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Restore Backup.", async () =>
		{
			// The restore callback gets the restored path and whether a rebuild is wanted;
			// reloading is queued as a separate idle entry rather than run inside the restore
			// call.
			await BackupUIController.RestoreBackup(this.Modal, (filePath, wantRebuild) =>
			{
				MainHost.Instance.IdleQueueProcessor.AddAsync("Reload after backup restore.", async () =>
				{
					MainShellForm mainShellForm = MainHost.Instance.ApplicationContext?.MainForm;
					// Without a main shell form nothing is reloaded and no rebuild happens.
					if (mainShellForm != null)
					{
						// Reloads the restored project by sending a »LoadProject« message through
						// the shell's WinForms message channel; the complete rebuild runs only in
						// OnSuccess and only when wantRebuild is set.
						await mainShellForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel()
						{
							Message = "LoadProject",
							Payload = new LoadProjectPayloadModel()
							{
								FileOrFolderPath = filePath,
								OnSuccess = () =>
								{
									if (wantRebuild)
									{
										UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteComplete);
									}
								}
							}
						});
					}
				});
			});
		});
	}

	/// <summary>
	/// Maps a menu item's Name to the matching build or list action.
	/// </summary>
	private async Task OnMenuClick(MenuItemClickEventArgs e)
	{
		switch (e.ItemInfo.Name)
		{
			// Items without a name do nothing.
			case null:
			case "":
				break;
			case "BuildWebsite":
				this.ExecuteBuildWebsite();
				break;
			case "BuildWebsiteConfigurable":
				this.ExecuteBuildWebsiteConfigurable();
				break;
			case "RebuildWebsite":
				this.ExecuteRebuildWebsite();
				break;
			case "GeneratePage":
				this.ExecuteGeneratePage();
				break;
			case "ShowBuildProtocol":
				this.ExecuteShowBuildProtocol();
				break;
			case "ShowInternalLists":
				this.ExecuteShowInternalLists();
				break;
			default:
				// Any other name throws, and the message carries both the item name and its
				// display text.
				throw new Exception($"Menüeintrag '{e.ItemInfo.Name}' ('{e.ItemInfo.Text}') unerwartet.");
		}
		// Completes the async signature; every branch above runs synchronously because the actions
		// only enqueue work.
		await Task.CompletedTask;
	}

	private void ExecuteMoreSettings()
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Erweiterte Einstellungen.", async () =>
		{
			// The returned flag says whether the web settings changed in a way that requires the
			// flags to be recomputed.
			bool needsReconfigure = await new EditProjectController(this.Context.MainForm, this.Modal).EditWebSettings();
			if (needsReconfigure)
			{
				recalculateUpdateUI();
				// Goes through InvokeAsync because this runs from the idle queue.
				await InvokeAsync(StateHasChanged);
			}
		});
	}

	private void ExecuteUserManagement()
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Benutzerverwaltung.", async () =>
		{
			await EditProjectController.ShowUserManagement(this.Modal);
		});
	}

	private void ExecuteShopProjectFolderInWindowsFileExplorer()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Show Project Folder.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.OpenProjectFolderInWindowsFileExplorer);
		});
	}

	private void ExecuteBuildWebsite()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Build website.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteSimple);
		});
	}

	private void ExecuteBuildWebsiteConfigurable()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Build website configurable.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteConfigurable);
		});
	}

	private void ExecuteRebuildWebsite()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Rebuild website.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteComplete);
		});
	}

	private void ExecuteGeneratePage()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Generate page.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
		});
	}

	private void ExecuteShowBuildProtocol()
	{
		MainHost.Instance.IdleQueueProcessor.Add("Show build protocol.", () =>
		{
			UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowBuildPublishProtocol);
		});
	}

	private void ExecuteShowInternalLists()
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Internal lists and queues modal.", async () =>
		{
			await InternalListsAndQueuesComponentHelper.ShowInternalListsAndQueuesModalIntelli(this.Modal);
		});
	}

	private void ExecuteActivateShop()
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync("Shop aktivieren.", async () =>
		{
			// The result is nullable; only true triggers a refresh, while false and null leave the
			// panel unchanged.
			bool? rebuildDone = await EditShopController.ActivateShopIntelliAsync(this.Modal, this.Context.MainForm);
			if(rebuildDone==true)
			{
				await InvokeAsync(() =>
				{
					// Recomputing makes canActivateShop false once the shop exists, which removes
					// the activation button.
					recalculateUpdateUI();
					StateHasChanged();
				});
				// Lets the parent rebuild its navigation menu after the shop has been activated.
				await WantRebuildNavigationMainMenu.InvokeAsync();
			}
		});
	}

	public void Dispose()
	{
		// When Context was never set there is nothing to unsubscribe.
		if(this.Context==null)
		{
			return;
		}
		Context.Communication.OnProjectLoaded.Remove(OnProjectLoaded);
		Context.Communication.OnProjectClosed.Remove(OnProjectClosed);
		Context.Communication.OnLicenseChanged.Remove(OnLicenseChanged);
	}

	private void OnProjectLoaded(object sender, EventArgs e)
	{
		// Fire-and-forget: the handler signature is synchronous, and the returned task is not
		// awaited.
		_ = RecalculateAndRefreshAsync();
	}

	private void OnProjectClosed(object sender, EventArgs e)
	{
		_ = RecalculateAndRefreshAsync();
	}

	private void OnLicenseChanged(object sender, EventArgs e)
	{
		_ = RecalculateAndRefreshAsync();
	}

	private Task RecalculateAndRefreshAsync()
	{
		// The recalculation and render go through InvokeAsync so they run on the component's
		// dispatcher, whichever thread raised the event.
		return InvokeAsync(() =>
		{
			recalculateUpdateUI();
			StateHasChanged();
		});
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// When hidden the component emits nothing, but the subscriptions stay active.
		if (!Visible)
		{
			return;
		}

		// Sequence numbers are fixed per source position, and the helpers reserve ranges; for
		// example, addButton at 20 uses 20 to 23, so the next call starts at 24.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "id", "zp-settings");

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "id", "zp-breadcrumb");
		builder.OpenElement(4, "div");
		if (ShowCloseButton)
		{
			builder.OpenElement(5, "a");
			builder.AddAttribute(6, "class", "zp-close");
			builder.AddAttribute(7, "data-testid", "zp-main-close");
			builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseMe));
			builder.AddMarkupContent(9, "<i class=\"bi bi-x-lg\"></i>");
			builder.CloseElement();
		}
		builder.AddMarkupContent(10, "<span>Einstellungen</span>");
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(12, "div");
		builder.AddAttribute(13, "id", "zp-content");
		builder.AddAttribute(14, "class", "zp-scrollbar");
		builder.OpenElement(15, "div");
		builder.AddAttribute(16, "class", "zp-grid");
		// The website and media columns need a loaded project, while the backup column is drawn in
		// every case so a backup can be restored with no project open.
		if (isWebProjectLoaded)
		{
			buildWebsiteColumn(builder);
			buildMediaColumn(builder);
		}
		buildBackupColumn(builder);
		if (isWebProjectLoaded)
		{
			buildAdvancedColumn(builder);
		}
		builder.CloseElement();
		builder.CloseElement();

		builder.CloseElement();
	}

	private void buildWebsiteColumn(RenderTreeBuilder builder)
	{
		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "zp-column");
		builder.AddMarkupContent(19, "<h2>Website</h2>\n");
		addButton(builder, 20, ExecuteWebsiteSettings, "<i class=\"bi bi-toggles\"></i>Einstellungen");
		builder.AddMarkupContent(24, "\n");

		builder.OpenElement(25, "a");
		// While opening, the disabled class is appended and the click handler is still attached;
		// re-entry is stopped by the check in ExecuteLayout.
		builder.AddAttribute(26, "class", "btn btn-primary text-start " + (layoutOpening ? "disabled" : null));
		builder.AddAttribute(27, "aria-disabled", layoutOpening);
		builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteLayout));
		builder.OpenElement(29, "i");
		builder.AddAttribute(30, "class", "bi " + (layoutOpening ? "bi-hourglass-split" : "bi-window-sidebar"));
		builder.CloseElement();
		builder.AddContent(31, layoutOpening ? "Layout wird geöffnet…" : "Layout");
		builder.CloseElement();
		builder.AddMarkupContent(32, "\n");

		addButton(builder, 33, ExecuteCheckLinks, "<i class=\"bi bi-link-45deg\"></i>Links prüfen");
		builder.AddMarkupContent(37, "\n");
		addButton(builder, 38, ExecuteReminders, "<i class=\"bi bi-bell\"></i>Erinnerungen");
		builder.CloseElement();
	}

	private void buildMediaColumn(RenderTreeBuilder builder)
	{
		builder.OpenElement(43, "div");
		builder.AddAttribute(44, "class", "zp-column");
		builder.AddMarkupContent(45, "<h2>Medien</h2>\n");
		addButton(builder, 46, ExecuteImageAssets, "<i class=\"bi bi-images\"></i>Bilder");
		builder.AddMarkupContent(50, "\n");
		addButton(builder, 51, ExecuteFileAssets, "<i class=\"bi bi-files\"></i>Dateien");
		builder.AddMarkupContent(55, "\n");
		addButton(builder, 56, ExecuteAttributes, "<i class=\"bi bi-tags\"></i>Attribute");
		builder.CloseElement();
	}

	private void buildBackupColumn(RenderTreeBuilder builder)
	{
		builder.OpenElement(60, "div");
		builder.AddAttribute(61, "class", "zp-column");
		builder.AddMarkupContent(62, "<h2>Backup</h2>");
		// Configuring and creating backups need a loaded project; restoring does not.
		if (isWebProjectLoaded)
		{
			addButton(builder, 63, ExecuteConfigureBackup, "<i class=\"bi bi-sliders\"></i>Backup konfigurieren");
			builder.AddMarkupContent(67, "\n");
			addButton(builder, 68, ExecuteCreateBackup, "<i class=\"bi bi-file-zip\"></i>Backup erstellen");
		}
		addButton(builder, 72, ExecuteRestoreBackup, "<i class=\"bi bi-sign-turn-left\"></i>Backup wiederherstellen");
		builder.CloseElement();
	}

	private void buildAdvancedColumn(RenderTreeBuilder builder)
	{
		// Bootstrap dropdown separator placed between the groups of menu items.
		const string divider = "<li><hr class=\"dropdown-divider\"></li>";

		builder.OpenElement(76, "div");
		builder.AddAttribute(77, "class", "zp-column");
		builder.AddMarkupContent(78, "<h2>Erweitert</h2>\n");

		builder.OpenElement(79, "div");
		builder.AddAttribute(80, "class", "dropdown");
		// The toggle button is static markup; the dropdown opens through the data-bs-toggle
		// attribute rather than through a component handler.
		builder.AddMarkupContent(81, "<button class=\"btn btn-primary text-start dropdown-toggle w-100\" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\"><i class=\"bi bi-gear\"></i>Erstellen\n</button>\n");
		builder.OpenElement(82, "ul");
		builder.AddAttribute(83, "class", "dropdown-menu");
		addDropdownItem(builder, 84, ExecuteBuildWebsite, "<i class=\"bi bi-house-gear\"></i>Website erstellen");
		builder.AddMarkupContent(89, divider);
		addDropdownItem(builder, 90, ExecuteBuildWebsiteConfigurable, "<i class=\"bi bi-list-check\"></i>Ausgewählte Seiten erstellen");
		addDropdownItem(builder, 95, ExecuteRebuildWebsite, "<i class=\"bi bi-check-all\"></i>Alle Seiten erstellen");
		addDropdownItem(builder, 100, ExecuteGeneratePage, "<i class=\"bi bi-file-break\"></i>Aktuelle Seite erstellen");
		builder.AddMarkupContent(105, divider);
		addDropdownItem(builder, 106, ExecuteShowBuildProtocol, "<i class=\"bi bi-list-columns\"></i>Protokoll");
		addDropdownItem(builder, 111, ExecuteShowInternalLists, "<i class=\"bi bi-list\"></i>Interne listen");
		builder.CloseElement();
		builder.CloseElement();
		builder.AddMarkupContent(116, "\n");

		addButton(builder, 117, ExecuteMoreSettings, "<i class=\"bi bi-wrench\"></i>Erweiterte Einstellungen");
		// Shown only when recalculateUpdateUI found license, role and settings allow user
		// management.
		if (canUserManagement)
		{
			addButton(builder, 121, ExecuteUserManagement, "<i class=\"bi bi-people\"></i>Benutzer");
		}
		addButton(builder, 125, ExecuteShopProjectFolderInWindowsFileExplorer, "<i class=\"bi bi-folder\"></i>Ordner anzeigen");
		// Drawn by hand rather than with addButton so it can carry its own data-testid.
		if (canActivateShop)
		{
			builder.OpenElement(129, "a");
			builder.AddAttribute(130, "class", "btn btn-primary text-start");
			builder.AddAttribute(131, "data-testid", "zp-settings-shop-activate");
			builder.AddAttribute(132, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ExecuteActivateShop));
			builder.AddMarkupContent(133, "<i class=\"bi bi-cart\"></i>Shop aktivieren");
			builder.CloseElement();
		}
		builder.CloseElement();
	}

	/// <summary>
	/// Renders a primary button; uses the sequence numbers from <paramref name="sequence"/> to <paramref name="sequence"/> + 3.
	/// </summary>
	private void addButton(RenderTreeBuilder builder, int sequence, Action onClick, string content)
	{
		builder.OpenElement(sequence, "a");
		builder.AddAttribute(sequence + 1, "class", "btn btn-primary text-start");
		// The callback is bound to this component as receiver, with the parameterless action as
		// the handler.
		builder.AddAttribute(sequence + 2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
		builder.AddMarkupContent(sequence + 3, content);
		builder.CloseElement();
	}

	/// <summary>
	/// Renders a dropdown entry; uses the sequence numbers from <paramref name="sequence"/> to <paramref name="sequence"/> + 4.
	/// </summary>
	private void addDropdownItem(RenderTreeBuilder builder, int sequence, Action onClick, string content)
	{
		// Each entry is wrapped in an li inside the dropdown's ul, and the link inside it carries
		// the handler.
		builder.OpenElement(sequence, "li");
		builder.OpenElement(sequence + 1, "a");
		builder.AddAttribute(sequence + 2, "class", "dropdown-item");
		builder.AddAttribute(sequence + 3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, onClick));
		builder.AddMarkupContent(sequence + 4, content);
		builder.CloseElement();
		builder.CloseElement();
	}
}
