/*
 * Renders a fixed success page as one markup block. It reads nothing from the model and keeps no
 * state, so every render is identical.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard.Content;

public sealed class LicensingWizardFinishedSuccessComponent : RalvenorComponentBase
{
	[Parameter]
	public LicensingWizardComponentModel Model { get; set; } = null!;

	[Parameter]
	public EventCallback NeedUpdateUi { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private void updateUi()
	{
		_ = NeedUpdateUi.InvokeAsync();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "<div class=\"d-flex flex-column justify-content-center align-items-center gap-3 h-100\"><i class=\"display-1 text-success bi bi-check-circle\"></i>\n    <h3>Aktivierung erfolgreich</h3></div>");
	}
}
