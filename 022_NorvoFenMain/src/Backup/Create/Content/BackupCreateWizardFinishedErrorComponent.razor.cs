/*
 * Renders the wizard's failure step by passing the shared model's error title, message and
 * exception text to WizardFinishedErrorState, with a fixed German default title used when
 * ErrorTitle is null. After the first render it asks the parent to refresh once through
 * NeedUpdateUi. It loads nothing into the model and only marks the model as seen.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Backup.Create.Content;


public sealed class BackupCreateWizardFinishedErrorComponent : RalvenorComponentBase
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
		// The flag blocks a nested call while the callback runs. The returned task is not awaited,
		// so the flag is cleared as soon as the callback's synchronous part returns.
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
		builder.OpenComponent<WizardFinishedErrorState>(0);
		builder.AddComponentParameter(1, "Title", Model?.ErrorTitle);
		builder.AddComponentParameter(2, "DefaultTitle", "Backup fehlgeschlagen");
		builder.AddComponentParameter(3, "Message", Model?.ErrorText);
		// Details gets the exception's full ToString text, stack trace included, or null when no
		// exception was stored.
		builder.AddComponentParameter(4, "Details", Model?.ProcessingException?.ToString());
		builder.CloseComponent();
	}
}
