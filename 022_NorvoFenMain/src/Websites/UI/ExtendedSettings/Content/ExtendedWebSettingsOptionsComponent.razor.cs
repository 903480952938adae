/*
 * Renders a settings panel of switches and an auto-login user combo box for the loaded web
 * project, editing the shared Model. On the first parameter set it reads the current project
 * settings into Model once and computes permission flags, and a one-second timer keeps recomputing
 * those flags while the panel is open. The host then calls CheckIsValid and StoreModel. StoreModel
 * writes Model back to the project settings and compares it with the values captured at load time.
 * That comparison decides RSS deletion, monitoring changes and the shop activation results
 * reported through ModalResults.
 */
#nullable enable

using System.Linq.Expressions;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.Main.Shell.MainWindow.Context;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;

namespace NorvoFen.Main.Websites.UI.ExtendedSettings.Content;

public sealed class ExtendedWebSettingsOptionsComponent : RalvenorComponentBase, IDisposable, IAsyncDisposable
{
	[Parameter]
	public ExtendedWebSettingsComponentModel? Model { get; set; }

	[Parameter]
	public ExtendedWebSettingsComponentResult? ModalResults { get; set; }

	/// <summary>
	/// Created on the first parameter set and reused afterwards; CheckSetTimer is called again on
	/// every parameter set with the same name, one-second interval and callback.
	/// </summary>
	private BlazorComponentAssociatedTimer? UpdateUiTimer;

	/// <summary>
	/// SAM names of active administrators, offered as combo box choices; users with a null name are
	/// dropped.
	/// </summary>
	private List<string> data = new();

	/// <summary>
	/// Makes checkFillModel run once per component instance, because OnParametersSetAsync runs on
	/// every parent render and a refill would overwrite the user's unsaved edits with stored
	/// settings.
	/// </summary>
	private bool _modelFilled;
	private bool _insideUpdateTimer;

	/// <summary>
	/// Permission flags are recomputed only when updateUi runs: at model fill, on each parameter
	/// set and on each timer tick.
	/// </summary>
	private bool canShop = false;
	private bool isUserAdmin;
	private bool canChangeAutoLogin;
	private bool canChangeAutoLoginUser;


	/// <summary>
	/// Values captured when the model was filled, so StoreModel can tell a real change from an
	/// unchanged setting.
	/// </summary>
	private bool _initialRssActive;
	private bool _initialMonitorProject;


	[Inject]
	private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// canChangeAutoLoginUser reads Model's current AutoLoginEnabled, so the combo box unlocks only
    /// on the next updateUi call after the switch is turned on. For an administrator with the
    /// Multiuser feature and auto-login on, all three user flags are true; for a non-administrator
    /// all three are false.
    /// </summary>
    private void updateUi()
    {
        canShop = LicenseManager.Instance.HasFeature(FeatureTypes.Shop);
        // A missing current user or an unloaded project yields false, because the null-conditional
        // result is compared with true.
        this.isUserAdmin = (MainHost.Instance.Project.IsLoaded && MainHost.Instance.Project.SettingsGeneral.CurrentUser?.HasRole(UserRole.Administrator) == true);
        this.canChangeAutoLogin = this.isUserAdmin && LicenseManager.Instance.HasFeature(FeatureTypes.Multiuser);
        this.canChangeAutoLoginUser = (this.canChangeAutoLogin && this.Model?.AutoLoginEnabled == true);
    }

    protected override async Task OnInitializedAsync()
    {
        this.fillData();
        await base.OnInitializedAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // checkFillModel calls updateUi itself before reading canShop; the call below refreshes
        // the flags again on every later parameter set.
        this.checkFillModel();
        updateUi();
		// we do need the continuous update timer because the shops license can expire while dialog is open
		if(this.UpdateUiTimer == null)
        {
			this.UpdateUiTimer = new BlazorComponentAssociatedTimer();
		}
		this.UpdateUiTimer.CheckSetTimer(
            this,
			"ExtendedWebSettingsOptionsComponent: UpdateUiTimer",
            TimeSpan.FromMilliseconds(1000),
            true,
            EventCallback.Factory.Create(this, () => InvokeAsync(this.updateTimer_Elapsed)));
    }


    private async Task updateTimer_Elapsed()
    {
		// Skips a tick while a previous one is still marked as running, so updateUi calls never
		// overlap.
		if (this._insideUpdateTimer)
		{
			return;
		}

		this._insideUpdateTimer = true;
		try
		{
			this.updateUi();
			await Task.CompletedTask;
		}
		finally
		{
			this._insideUpdateTimer = false;
		}
    }

	private void fillData()
	{
		var users =  MainHost.Instance.Project.UserManager.GetUsersByRole(UserRole.Administrator, UserRetrieveActiveMode.TrueOnly);
		this.data = users.Select(u => u.SamName).Where(u => u != null).Select(u => u!).ToList();
	}

	/// <summary>
	///		This method reads the settings and fills them into the model.
	/// </summary>
	private void checkFillModel()
	{
		if (this._modelFilled)
		{
			return;
		}

		this._modelFilled = true;

		var project = MainHost.Instance.Project;
		var shopContext = MainHost.Instance.ShopContext;

		project.SettingsDynamic.Reload(); // we want the cache content, not what is set yet, so there are no unsaved values restored

		// Must run before the model is filled, because UseShop below depends on canShop.
		this.updateUi();

		if (this.Model != null)
		{
			this.Model.UserCanChangeLayout = project.SettingsGeneral.AllowChangingOfLayout;
			// UseShop is true only when the license has the shop feature and the stored shop
			// setting wants an online shop.
			this.Model.UseShop = this.canShop && new ShopSettingsController(shopContext).WantOnlineShop;
			this.Model.GenerateRssFeed = (project.SettingsGeneral.RssGenerationOption == ProjectRssGenerationOption.Active);

			var urlRewriteSettings = new UrlRewritingSettings(project);
			this.Model.ApacheUrlRewrite = urlRewriteSettings.IsActive;

			// The path is null when the project has no base folder.
			this.Model.MonitorProject =
				RuntimeTaskBarBuddy.TbbWebProjectHelper.IsProjectMonitored(
					project.BaseFolderPath?.FullName);

			// AutoLoginEnabled mirrors UserManagementDisabled, so true means user management is
			// off.
			this.Model.AutoLoginEnabled = project.SettingsGeneral.UserManagementDisabled;
			this.Model.AutoLoginUser = project.SettingsGeneral.AutoLogonUserName;

			this._initialRssActive = this.Model.GenerateRssFeed;
			this._initialMonitorProject = this.Model.MonitorProject;
		}
	}

	/// <summary>
	///		Stores values from component into the settings
	/// </summary>
	public void StoreModel()
	{
		// Writes every Model value straight into the project settings; nothing is written when
		// Model is null.
		var project = MainHost.Instance.Project;
		var shopContext = MainHost.Instance.ShopContext;

		if (this.Model != null)
		{
			project.SettingsGeneral.RssGenerationOption = this.Model.GenerateRssFeed ? ProjectRssGenerationOption.Active : ProjectRssGenerationOption.None;
			
			var urlRewriteSettings = new UrlRewritingSettings(project) { IsActive = this.Model.ApacheUrlRewrite };
			urlRewriteSettings.Store();

			project.SettingsGeneral.AllowChangingOfLayout = this.Model.UserCanChangeLayout;

			project.SettingsGeneral.UserManagementDisabled = this.Model.AutoLoginEnabled;
			project.SettingsGeneral.AutoLogonUserName = this.Model.AutoLoginUser;

			// Turning RSS off from on requests deletion, and keeping or turning it on clears that
			// request; if it was off and stays off, the flag is left untouched.
			if (this._initialRssActive && !this.Model.GenerateRssFeed)
			{
				// regenerate rss (=delete)
				RuntimeBusinessLogic.Rendering.Rss.RssHelper.SetWantDeleteRss(project, true);
			}
			else if (this.Model.GenerateRssFeed)
			{
				// dont delete rss
				RuntimeBusinessLogic.Rendering.Rss.RssHelper.SetWantDeleteRss(project, false);
			}

			// Monitoring is touched only when the switch changed since load, so an unchanged
			// project is neither re-registered nor removed.
			if (this._initialMonitorProject != this.Model.MonitorProject)
			{
				if (this.Model.MonitorProject == true)
				{
					// Add to the monitored projects
					RuntimeTaskBarBuddy.TbbWebProjectHelper.EnsureProjectMonitored(project.BaseFolderPath?.FullName);
					// The helper process is started only when the task bar helper is set to
					// auto-start.
					if (NorvoFen.Main.Project.TaskBarBuddy.TbbMainHelper.AutoStartTaskBarBuddy == true)
					{
			            RuntimeTaskBarBuddy.TbbProcessHelper.EnsureStarted();
		            }
				}
				else
				{
					// Remove from the monitored projects
					RuntimeTaskBarBuddy.TbbWebProjectHelper.EnsureProjectUnmonitored(project.BaseFolderPath?.FullName);
				}
			}

			// was shop activated or deactivated?
			var shopSettingsController = new ShopSettingsController(shopContext);
			// The controller still holds the stored shop setting, because StoreModel never writes
			// UseShop into it. Stored false with Model.UseShop true gives WantShopActivate true,
			// WantShopDeactivate false and NeedsRebuild true.
			if (this.ModalResults != null)
			{
				this.ModalResults.WantShopActivate = (shopSettingsController.WantOnlineShop == false && this.Model.UseShop == true);
				this.ModalResults.WantShopDeactivate = (shopSettingsController.WantOnlineShop == true && this.Model.UseShop == false);

				// Each side is a single bool rendered as text, such as "False" and "True", so the
				// strings differ exactly when the stored and chosen shop states differ.
				var before = String.Join(",", shopSettingsController.WantOnlineShop.ToString());
				var after = string.Join(",", this.Model.UseShop.ToString());
				if (before != after)
				{
					this.ModalResults.NeedsRebuild = true;
					this.ModalResults.NeedsRebuildReason = @"Shop-Aktiv-Inaktiv-Einstellungen wurden geändert.";
				}
			}
		}
	}

	public void CheckIsValid(ValidationMessageStore? validationMessages)
	{
		// Auto-login turned on without a chosen user adds a message tied to the AutoLoginUser
		// field; with a null store nothing is recorded.
		if (this.Model != null && this.Model.AutoLoginEnabled && string.IsNullOrWhiteSpace(this.Model.AutoLoginUser))
		{
			validationMessages?.Add(() => this.Model.AutoLoginUser ?? string.Empty, "Bitte wählen Sie einen Benutzernamen aus.");
		}
	}

	public void SaveChanges()
	{
	}

	private void ShowFurtherMonitoringInformation()
	{
		// The online command is queued on the idle queue instead of running inside the click
		// handler.
		MainHost.Instance.IdleQueueProcessor.Add(
			"Infos zu Projektzustand überwachen.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand(@"ProjectMonitorWithTaskBarBuddy", null);
		});
	}


	public void Dispose()
	{
		this.UpdateUiTimer?.Dispose();
	}

	public async ValueTask DisposeAsync()
	{
		// Clearing the reference makes a later DisposeAsync call do nothing more.
		if (this.UpdateUiTimer != null)
		{
			await this.UpdateUiTimer.DisposeAsync();
			this.UpdateUiTimer = null;
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		var model = this.Model;
		// Without a model the component renders nothing.
		if (model == null)
		{
			return;
		}

		// Each region gets its own sequence-number scope, so the fixed numbers inside renderSwitch
		// do not clash between switches. The shop and auto-login blocks can appear or disappear
		// without shifting the other switches.
		builder.OpenRegion(0);
		this.renderSwitch(
			builder,
			"UserCanChangeLayout",
			"Benutzer kann Layout wechseln und bearbeiten",
			model.UserCanChangeLayout,
			value => model.UserCanChangeLayout = value,
			() => model.UserCanChangeLayout);
		builder.CloseRegion();

		if (this.canShop)
		{
			builder.OpenRegion(1);
			this.renderSwitch(
				builder,
				"UseShop",
				"Onlineshop-Funktionen verwenden",
				model.UseShop,
				value => model.UseShop = value,
				() => model.UseShop);
			builder.CloseRegion();
		}

		builder.OpenRegion(2);
		this.renderSwitch(
			builder,
			"GenerateRssFeed",
			"RSS-Feed erstellen",
			model.GenerateRssFeed,
			value => model.GenerateRssFeed = value,
			() => model.GenerateRssFeed);
		builder.CloseRegion();

		builder.OpenRegion(3);
		this.renderSwitch(
			builder,
			"ApacheUrlRewrite",
			"Apache-URL-Rewrite",
			model.ApacheUrlRewrite,
			value => model.ApacheUrlRewrite = value,
			() => model.ApacheUrlRewrite);
		builder.CloseRegion();

		builder.OpenRegion(4);
		this.renderSwitch(
			builder,
			"MonitorProject",
			"Projektzustand überwachen",
			model.MonitorProject,
			value => model.MonitorProject = value,
			() => model.MonitorProject,
			info =>
			{
				info.AddMarkupContent(0, " ");
				info.OpenElement(1, "i");
				info.AddAttribute(2, "class", "ps-2 text-info bi bi-info-circle");
				info.AddAttribute(3, "title", "Weitere Informationen");
				info.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.ShowFurtherMonitoringInformation));
				info.CloseElement();
			});
		builder.CloseRegion();

		if (this.canChangeAutoLogin)
		{
			builder.OpenRegion(5);
			this.renderSwitch(
				builder,
				"AutoLoginEnabled",
				"Keine Benutzerverwaltung, anmelden als:",
				model.AutoLoginEnabled,
				value => model.AutoLoginEnabled = value,
				() => model.AutoLoginEnabled);
			builder.CloseRegion();

			// The user combo box is shown only with auto-login permission and stays read-only
			// until auto-login is enabled.
			builder.OpenElement(6, "div");
			builder.AddAttribute(7, "class", "pb-2");
			builder.OpenComponent<DxComboBox<string, string>>(8);
			builder.AddComponentParameter(9, "Data", this.data);
			builder.AddComponentParameter(10, "ReadOnly", !this.canChangeAutoLoginUser);
			builder.AddComponentParameter(11, "NullText", "");
			builder.AddComponentParameter(12, "Value", model.AutoLoginUser);
			builder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create<string>(this, value => model.AutoLoginUser = value));
			// Binds the box to AutoLoginUser so validation messages from CheckIsValid attach to
			// this field.
			builder.AddComponentParameter(14, "ValueExpression", (Expression<Func<string>>)(() => model.AutoLoginUser!));
			builder.CloseComponent();
			builder.CloseElement();
		}
	}

	/// <summary>
	/// Builds one Bootstrap switch: a label wrapping an InputCheckbox, with the same id on both so
	/// the label's for attribute matches.
	/// </summary>
	private void renderSwitch(
		RenderTreeBuilder builder,
		string id,
		string text,
		bool value,
		Action<bool> setValue,
		Expression<Func<bool>> valueExpression,
		RenderFragment? afterLabel = null)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "pb-2");
		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "form-check form-switch");
		builder.OpenElement(4, "label");
		builder.AddAttribute(5, "class", "form-check-label");
		builder.AddAttribute(6, "for", id);
		builder.OpenComponent<InputCheckbox>(7);
		builder.AddComponentParameter(8, "class", "form-check-input");
		builder.AddComponentParameter(9, "type", "checkbox");
		builder.AddComponentParameter(10, "role", "switch");
		builder.AddComponentParameter(11, "id", id);
		builder.AddComponentParameter(12, "Value", value);
		// Setting the value through an EventCallback on this component lets Blazor re-render the
		// panel after each toggle.
		builder.AddComponentParameter(13, "ValueChanged", EventCallback.Factory.Create(this, setValue));
		builder.AddComponentParameter(14, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.AddContent(15, " " + text + " ");
		builder.CloseElement();
		// Optional extra content goes after the label but inside the switch container.
		if (afterLabel != null)
		{
			builder.AddContent(16, afterLabel);
		}
		builder.CloseElement();
		builder.CloseElement();
	}
}
