/*
 * Renders the column settings editor by passing this column's Id, the Column setting type and two
 * key lists to the shared DisplaySettingsCoreContent component, which does the actual editing. The
 * allowed list names the ten setting keys offered for a column. The forbidden list is empty, so
 * nothing further is excluded.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.Display.Base;

namespace NorvoFen.Main.Display.Types;

public class DisplaySettingsColumn : DisplaySettingsBaseComponent
{
	private string[] allowedSettingKeys = { "width-unit", "width", "bgcolor", "fontcolor", "linkcolor", "align-self", "clearLeft", "CssClass", "InlineCss", "animate" };
	private string[] forbiddenSettingKeys = System.Array.Empty<string>();

	#region Parameter

	/// <summary>
	/// DisplaySidebar supplies this from its columnId, which is positive whenever that sidebar
	/// renders this component.
	/// </summary>
	[Parameter]
	public int Id { get; set; }

	#endregion Parameter

	protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
	{
		__builder.OpenComponent<NorvoFen.Main.Display.DisplaySettingsCoreContent>(0);
		__builder.AddComponentParameter(1, "Id", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(this.Id));
		__builder.AddComponentParameter(2, "DisplaySettingType", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<NorvoFen.Main.Display.Types.DisplaySettingType>(NorvoFen.Main.Display.Types.DisplaySettingType.Column));
		__builder.AddComponentParameter(3, "AllowedSettingKeys", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string[]>(this.allowedSettingKeys));
		__builder.AddComponentParameter(4, "ForbiddenSettingKeys", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string[]>(this.forbiddenSettingKeys));
		__builder.CloseComponent();
	}

	#region Service

	[Inject]
	private NorvoFen.Main.Shell.MainWindow.Context.MainFormContext Context { get; set; }

	#endregion Service
}
