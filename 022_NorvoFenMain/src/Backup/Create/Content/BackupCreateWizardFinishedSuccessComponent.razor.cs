/*
 * Renders the wizard's success step as static markup: a green check icon above a "Backup
 * erfolgreich" heading. It reads nothing from the model. Like the other step components, it marks
 * the model as seen once it arrives and, after the first render, asks the parent to refresh
 * through NeedUpdateUi, guarded against reentry.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Backup.Create.Content;


public sealed class BackupCreateWizardFinishedSuccessComponent : RalvenorComponentBase
{
	private bool _modelFilled = false;
	private bool _insideUpdateUi = false;


	[Inject]
	private MainFormContext Context { get; set; } = default!;

	[Parameter]
	public BackupCreateWizardComponentModel? Model { get; set; }

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }


	private void updateUi()
	{
		if (_insideUpdateUi) return;
		_insideUpdateUi = true;

		try
		{
			NeedUpdateUi.InvokeAsync();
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
			updateUi();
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
		// The whole block is one markup frame, so the renderer does not diff the elements inside
		// it.
		builder.AddMarkupContent(0,
			"<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100\">" +
			"<i class=\"display-1 text-success bi bi-check-circle\"></i>\r\n\t" +
			"<h3>Backup erfolgreich</h3>" +
			"</div>");
	}
}
