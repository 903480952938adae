/*
 * Declares which display setting keys apply to a container and passes them, with the container Id
 * and the Container setting type, to DisplaySettingsCoreContent, which renders the actual editor.
 * The allowed list covers background and background image, font and link colors, margins,
 * paddings, a few flags, and the two artificial CSS fields. The forbidden list is empty.
 */
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.Display.Types;

public class DisplaySettingsContainer : DisplaySettingsBaseComponent
{
	/// <summary>
	/// Plain strings matched by DisplaySettingsCoreContent; the last two use nameof, so they follow
	/// the enum member names if those are renamed.
	/// </summary>
	private string[] allowedSettingKeys =
	[
		"bgcolor",
		"bgimage-attachment",
		"bgimage-color",
		"bgimage-imageObjectID",
		"bgimage-imageTemporaryImageUrl",
		"bgimage-position",
		"bgimage-repeat",
		"bgimage-size",
		"bgimage",
		"fontcolor",
		"linkcolor",
		"margin-top",
		"margin-bottom",
		"margin",
		"padding-left",
		"padding-top",
		"padding-right",
		"padding-bottom",
		"padding",
		"breakout",
		"issection",
		"animate",

		nameof(DisplaySettingsArtificialFieldType.CssClass),
		nameof(DisplaySettingsArtificialFieldType.InlineCss),
	];

	private readonly string[] forbiddenSettingKeys =
	[
	];


	[Parameter] public int Id { get; set; }


	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// Nothing is rendered here besides this child; this component only supplies the key lists
		// and the setting type.
		builder.OpenComponent<DisplaySettingsCoreContent>(0);
		builder.AddComponentParameter(1, "Id", Id);
		builder.AddComponentParameter(2, "DisplaySettingType", DisplaySettingType.Container);
		builder.AddComponentParameter(3, "AllowedSettingKeys", allowedSettingKeys);
		builder.AddComponentParameter(4, "ForbiddenSettingKeys", forbiddenSettingKeys);
		builder.CloseComponent();
	}


	[Inject] private MainFormContext Context { get; init; } = null!;
}
