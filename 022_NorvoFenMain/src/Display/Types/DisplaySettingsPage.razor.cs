/*
 * Passes the page Id to DisplaySettingsCoreContent with the Page setting type, an empty
 * allowed-keys list, and a forbidden list holding the two artificial CSS fields. How those lists
 * filter the editor is decided inside DisplaySettingsCoreContent.
 */
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.Display.Types;

public sealed class DisplaySettingsPage : DisplaySettingsBaseComponent
{
	private readonly string[] allowedSettingKeys =
	[
	];

	/// <summary>
	/// Built with nameof, so these entries follow the enum member names if those are renamed.
	/// </summary>
	private string[] forbiddenSettingKeys =
	[
		nameof(DisplaySettingsArtificialFieldType.CssClass),
		nameof(DisplaySettingsArtificialFieldType.InlineCss),
	];


	[Parameter] public int Id { get; set; }


	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The only rendered output is this child, with the page Id and both key lists passed
		// unchanged.
		builder.OpenComponent<DisplaySettingsCoreContent>(0);
		builder.AddComponentParameter(1, "Id", Id);
		builder.AddComponentParameter(2, "DisplaySettingType", DisplaySettingType.Page);
		builder.AddComponentParameter(3, "AllowedSettingKeys", allowedSettingKeys);
		builder.AddComponentParameter(4, "ForbiddenSettingKeys", forbiddenSettingKeys);
		builder.CloseComponent();
	}


	[Inject] private MainFormContext Context { get; init; } = null!;
}
