/*
 * Shows a centered loading spinner with a progress text, which starts as "Aktivieren…". A holder
 * of a component reference can replace the text through SetProgressText.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard.Content;

public sealed class LicensingWizardProcessingActivatingComponent : RalvenorComponentBase
{
	[Parameter]
	public LicensingWizardComponentModel Model { get; set; } = null!;

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private string progressText = "Aktivieren…";

	/// <summary>
	/// Stores the text and schedules a re-render through InvokeAsync, so callers need not be on the
	/// renderer's thread. The task is not awaited.
	/// </summary>
	public void SetProgressText(string text)
	{
		progressText = text;
		_ = InvokeAsync(StateHasChanged);
	}

	private void updateUi()
	{
		_ = NeedUpdateUi.InvokeAsync();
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
