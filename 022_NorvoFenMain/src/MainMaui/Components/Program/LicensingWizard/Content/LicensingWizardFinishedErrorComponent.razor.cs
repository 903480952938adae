/*
 * Renders the wizard's failure page. It shows the model's error title, or a fixed German default
 * when that title is null or empty, followed by an icon and the model's error text. A null model
 * or null text yields an empty paragraph rather than an error.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Program.LicensingWizard.Content;

public sealed class LicensingWizardFinishedErrorComponent : RalvenorComponentBase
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
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100");

		builder.OpenElement(2, "h3");
		// The else branch is only reached when the title is non-empty, which implies Model is
		// non-null there.
		builder.AddContent(3, string.IsNullOrEmpty(Model?.ActivationErrorTitle) ? "Aktivierung fehlgeschlagen" : Model.ActivationErrorTitle);
		builder.CloseElement();

		builder.AddMarkupContent(4, "\n    <i class=\"display-1 text-success bi bi-check-circle\"></i>\n    ");

		builder.OpenElement(5, "p");
		builder.AddContent(6, Model?.ActivationErrorText);
		builder.CloseElement();

		builder.CloseElement();
	}
}
