/*
 * Hosts a modal dialog that edits web project settings through seven child tab components and
 * saves them into the host project. When the EditContext requests validation, the message store is
 * cleared, each child checks and saves its changes, and then the model is validated, with errors
 * shown under ShowLogo. OK stores every child, may add a search page and flag a rebuild, persists
 * three settings groups, then closes with the results; a failure keeps the dialog open. Cancel,
 * closing the popup or disposal each end in a cancel unless OK or Cancel already ran.
 */
using System.Linq.Expressions;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Shared.Buttons;
using NorvoFen.Main.MainMaui.Components.Websites.Configuration.Content;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Websites.Configuration;

public sealed partial class ConfigureWebProjectComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Inject] private MainFormContext Context { get; set; } = default!;

	private ConfigureWebProjectComponentModel Model { get; set; } = new();

	/// <summary>
	/// Collects outcomes such as a rebuild request and is returned as the payload of the Ok result.
	/// </summary>
	private readonly ConfigureWebProjectComponentResult results = new();

	/// <summary>
	/// These references stay null until their tabs render, so every call on them uses ?. and skips
	/// unrendered tabs.
	/// </summary>
	private ConfigureWebProjectNameComponent? nameComponent;
	private ConfigureWebProjectExtraMenuComponent? extraMenuComponent;
	private ConfigureWebProjectCssComponent? cssComponent;
	private ConfigureWebProjectSeoComponent? seoComponent;
	private ConfigureWebProjectOpenGraphComponent? openGraphComponent;
	private ConfigureWebProjectFaviconsEtAlComponent? faviconsComponent;
	private ConfigureWebProjectServerComponent? serverComponent;

	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	[Parameter] public bool JumpDirectlyCssStyles { get; set; } = false;

	/// <summary>
	/// Makes sure the starting tab is chosen only on the first parameter pass, so later re-renders
	/// do not move the user to another tab.
	/// </summary>
	private bool _everParameterSet = false;
	private int tabIndex = 0;
	private EditContext? editContext;
	private ValidationMessageStore? messageStore;
	private bool didOkOrCancel;

	private const string formId = "ConfigureWebProjectForm";

	#region Lifecycle

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		// Guards against creating the context twice, which would drop the handler and any stored
		// messages.
		if (editContext is null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (!_everParameterSet)
		{
			_everParameterSet = true;
			// With JumpDirectlyCssStyles true the dialog opens on tab index 2; otherwise it opens
			// on index 0.
			tabIndex = JumpDirectlyCssStyles ? 2 : 0;
		}
	}

	#endregion

	#region Save at OK

	private void storeModel()
	{
		nameComponent?.StoreModel();
		extraMenuComponent?.StoreModel();
		cssComponent?.StoreModel();
		seoComponent?.StoreModel();
		openGraphComponent?.StoreModel();
		faviconsComponent?.StoreModel();
		serverComponent?.StoreModel();

		// This runs after the children store their values, so the check sees them; a true result
		// records a rebuild and a user message.
		if (new SearchPageController(MainHost.Instance.Project).CheckEnsureSearchPagePresent())
		{
			results.MarkAsNeedsRebuild("Suchergebnisseite wurde automatisch ergänzt.");
		}

		MainHost.Instance.Project.SettingsGeneral.Store();
		MainHost.Instance.Project.SettingsOutput.Store();
		MainHost.Instance.Project.SettingsLayout.Store();
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Cleared first so messages from an earlier attempt do not linger.
			messageStore?.Clear();
			nameComponent?.CheckIsValid(messageStore);
			extraMenuComponent?.CheckIsValid(messageStore);
			cssComponent?.CheckIsValid(messageStore);
			seoComponent?.CheckIsValid(messageStore);
			openGraphComponent?.CheckIsValid(messageStore);
			faviconsComponent?.CheckIsValid(messageStore);
			serverComponent?.CheckIsValid(messageStore);
			// Children save their changes even when a check above has added messages.
			nameComponent?.SaveChanges();
			extraMenuComponent?.SaveChanges();
			cssComponent?.SaveChanges();
			seoComponent?.SaveChanges();
			openGraphComponent?.SaveChanges();
			faviconsComponent?.SaveChanges();
			serverComponent?.SaveChanges();

			try
			{
				Model.Validate();
			}
			catch (ValidationException ex)
			{
				// Model errors are attached to ShowLogo, so they appear wherever that field's
				// messages are shown.
				messageStore?.Add(() => Model.ShowLogo, ex.Message);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => Model.ShowLogo, ex.Message);
		}
	}

	private async Task HidePopupOK()
	{
		try
		{
			storeModel();
		}
		catch (Exception exc)
		{
			MainHost.Instance.NotifyAboutException(exc);
			messageStore?.Add(() => Model.ShowLogo, exc.Message);
			return;
		}

		// Set before closing so OnPopupClosed and DisposeAsync do not cancel a second time.
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Closing the popup without OK or Cancel counts as a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
			await HidePopupCancel();
	}

	/// <summary>
	/// The same fallback runs on disposal, so a dialog torn down without a choice still cancels its
	/// modal.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
			await HidePopupCancel();
	}

	#endregion
}

public static class ConfigureWebProjectComponentHelper
{
	public static async Task<ModalResult> ShowWebProjectConfigurationComponent(this IModalService modal, bool jumpDirectlyCssStyles)
	{
		// The whole show-and-await runs inside ModalRefCountGuard.GuardCallAsync, and its result
		// is returned.
		var result = await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			var options = new ModalOptions
			{
				UseCustomLayout = true,
			};

			ModalParameters parameters = new ModalParameters();

			// The key must match the JumpDirectlyCssStyles property name so Blazored.Modal can
			// bind it.
			parameters.Add("JumpDirectlyCssStyles", jumpDirectlyCssStyles);

			var reference = modal.Show<ConfigureWebProjectComponent>(string.Empty, parameters, options);
			var modalResult = await reference.Result;

			return modalResult;
		});

		return result;
	}
}
