/*
 * Shows the wizard's progress step as a centered loading spinner. Its alternative text starts as
 * "Sichern…" and can be replaced through SetProgressTextAsync while the backup runs. Unlike the
 * other step components, its updateUi is async and awaited, so the reentry flag stays set until
 * the parent's callback has completed. It loads nothing into the model and only marks it as seen.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Backup.Create.Content;


public sealed class BackupCreateWizardProgressComponent : RalvenorComponentBase
{
	private bool _modelFilled = false;
	private bool _insideUpdateUi = false;
	private string progressText = "Sichern…";


	[Inject]
	private MainFormContext Context { get; set; } = default!;

	[Parameter]
	public BackupCreateWizardComponentModel? Model { get; set; }

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }



	/// <summary>
	/// The field is set directly, and the re-render is dispatched through InvokeAsync, so callers
	/// outside the renderer's context can use it. The returned task completes once StateHasChanged
	/// has run.
	/// </summary>
	public Task SetProgressTextAsync(string text)
	{
		progressText = text;
		return InvokeAsync(StateHasChanged);
	}



	private async Task updateUi()
	{
		if (_insideUpdateUi) return;
		_insideUpdateUi = true;

		try
		{
			await NeedUpdateUi.InvokeAsync();
		}
		finally
		{
			_insideUpdateUi = false;
		}
	}



	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		checkFillModel();
	}



	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		if (firstRender)
		{
			// Awaiting here makes the first-render lifecycle wait for the parent's refresh
			// callback to finish.
			await updateUi();
		}
	}



	private void checkFillModel()
	{
		if (Model == null) return;
		if (_modelFilled) return;
		_modelFilled = true;
	}



	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
		builder.OpenComponent<LoadingSpinner>(2);
		builder.AddComponentParameter(3, "AlternativeText", progressText);
		builder.CloseComponent();
		builder.CloseElement();
	}
}
