using NorvoFen.Main.Display.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.FormControl;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Controls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Changes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.SiteCommons;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Stylesheets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Gallery;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Webbing.Globals;
using NorvoFen.Main.ServerBackend;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBase.Eventing;

namespace NorvoFen.Main.Websites.UI.Configuration.Content;

public sealed partial class ConfigureWebProjectServerComponent : RalvenorComponentBase
{

	#region Properties

	/// <summary>
	/// Model, to be used in form.
	/// </summary>
	[Parameter]
	public ConfigureWebProjectComponentModel Model
	{
		get;
		set;
	}

	/// <summary>
	/// Modal result data.
	/// </summary>
	[Parameter]
	public ConfigureWebProjectComponentResult ModalResults
	{
		get;
		set;
	}

	/// <summary>
	/// Callback for busy-state.
	/// </summary>
	[Parameter]
	public EventCallback<bool> BusyStateChanged
	{
		get;
		set;
	}

	#endregion Properties

	
	#region Injection Properties

	/// <summary>
	/// Gets the injected context.
	/// </summary>
	[Inject]
	MainFormContext Context
	{
		get;
		set;
	}

	#endregion Injection Properties

	#region Fields

	/// <summary>
	/// indicates whether the model has been loaded.
	/// </summary>
	private bool _modelFilled;

	/// <summary>
	/// lokale inline-progress.
	/// </summary>
	private ShellInlineProgressState inlineProgress;

	#endregion Fields
	
	#region Life Cycle Public Methods

	/// <summary>
	/// Busy-Status Abfrage.
	/// </summary>
	private bool isBusy => inlineProgress?.IsRunning == true;

	/// <summary>
	/// Aktualisiert Busy-UI.
	/// </summary>
	private void updateUi()
	{
	}

	/// <summary>
	/// Initializes the component.
	/// </summary>
	/// <returns>The task object to use.</returns>
	protected override async Task OnInitializedAsync()
	{
		// The progress state gets the busy callback at construction, so every start and end of a
		// run re-renders this component and reports the new busy flag to the parent.
		inlineProgress = new ShellInlineProgressState(NotifyBusyStateChangedAsync);
		updateUi();
		await base.OnInitializedAsync();
	}

	/// <summary>
	/// Called in case of parameters update.
	/// </summary>
	/// <returns>The task object to use.</returns>
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		checkFillModel();
	}

	/// <summary>
	/// Checks whether to fill the model.
	/// </summary>
	private void checkFillModel()
	{
		// Make sure to load data only
		// once.
		if (_modelFilled)
		{
			// OnParametersSetAsync runs on every parameter update; this guard keeps the load to
			// the first call only.
			return;
		}

		// Set before loading, so a load that throws is not retried on the next parameter update.
		_modelFilled = true;

		// ---------

		// get web project.
		WebProject wp = MainHost.Instance.Project;

		updateUi();
		_ = Model;
	}

	#endregion Life Cycle Public Methods

	/// <summary>
	/// Stores model.
	/// </summary>
	public void StoreModel()
	{
		// get web project.
		WebProject wp = MainHost.Instance.Project;

		_ = Model;
	}

	/// <summary>
	/// Checks whether the entered values are valid.
	/// </summary>
	/// <param name="validationMessages">The related validation message store to use.</param>
	public void CheckIsValid(ValidationMessageStore validationMessages)
	{
	}

	/// <summary>
	/// Saves changes.
	/// </summary>
	public void SaveChanges()
	{
	}

	/// <summary>
	/// Shows server documents/backup information.
	/// </summary>
	private void ShowServerBackendInformation()
	{
		// Queued on the idle processor rather than run inline, so the online command runs outside
		// the click handler.
		MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Server-Backend'.", () =>
		{
			MainHost.Instance.ExecuteOnlineCommand("Server-Backend", null);
		});
	}

	/// <summary>
	/// Opens the server backend dashboard.
	/// </summary>
	/// <returns>The task object to use.</returns>
	private async Task OpenServerBackend()
	{
		// The button is disabled while busy, but a second click can arrive before the re-render;
		// this check blocks a second dashboard run.
		if (isBusy)
		{
			return;
		}

		// The dashboard shower gets our inline progress runner, so its long-running work shows in
		// this panel's spinner instead of a separate dialog.
		await ServerBackendDashboardShower.ShowDashboardAsync(
			ServerBackendDashboardShower.Mode.Backup,
			RunInlineProgressAsync
		);
	}

	private async Task<ShellLongProgressResult> RunInlineProgressAsync(
		Func<System.Threading.CancellationToken, Task> worker,
		string text,
		bool canCancel)
	{
		// The 300 ms value is passed to the progress state for each run; the same state object
		// serves every run, so only one can be tracked at a time.
		var result = await inlineProgress.RunAsync(worker, text, canCancel, TimeSpan.FromMilliseconds(300));
		return result;
	}

	private async Task NotifyBusyStateChangedAsync()
	{
		// StateHasChanged is marshalled through InvokeAsync because the progress state may call
		// back from a non-UI thread.
		await InvokeAsync(StateHasChanged);
		// The parent is told after this component has re-rendered, so both show the same busy
		// flag.
		await BusyStateChanged.InvokeAsync(isBusy);
	}

}
