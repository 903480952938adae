using Microsoft.AspNetCore.Components;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Program.ProgramOptions.SqlServerProjectMove.Content;

/// <summary>
/// Zeigt den laufenden Projektumzug mit Ladeanzeige und Statusmeldung an.
/// </summary>
public sealed class SqlServerProjectMoveProgressComponent : RalvenorComponentBase
{
	/// <summary>
	/// Das gemeinsame Modell des Projektumzugs.
	/// </summary>
	[Parameter]
	public SqlServerProjectMoveWizardComponentModel? Model { get; set; }

	/// <summary>
	/// Zeichnet den laufenden Projektumzug.
	/// </summary>
	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		#nullable disable
		// The flex column centres the spinner on both axes and fills the host area, so the spinner
		// stays centred in the wizard step whatever its size.
		__builder.OpenElement(0, "div");
		__builder.AddAttribute(1, "class", "d-flex flex-column justify-content-center align-items-center gap-3 h-100 w-100");
		__builder.OpenComponent<NorvoFen.Main.UI.Shared.LoadingSpinner>(2);
		// With no model the spinner receives a null alternative text, so the progress view can
		// render before the shared model is assigned.
		__builder.AddComponentParameter(3, "AlternativeText", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.String>(Model?.ProgressText));
		__builder.CloseComponent();
		__builder.CloseElement();
		#nullable restore
	}
}
