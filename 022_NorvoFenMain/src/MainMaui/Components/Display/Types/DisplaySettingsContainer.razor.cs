/*
 * Renders DisplaySettingsCoreContent for a container. It passes the given Id, the Container
 * setting type and two key lists: a fixed list of background, color, spacing, layout and CSS keys
 * as AllowedSettingKeys, and an empty ForbiddenSettingKeys.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using ComponentBase = Microsoft.AspNetCore.Components.ComponentBase;

namespace NorvoFen.Main.MainMaui.Components.Display.Types;

public class DisplaySettingsContainer : DisplaySettingsBaseComponent
{
	[Parameter]
	public int Id { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// These names are passed unchanged as AllowedSettingKeys. Both the combined "margin" and
	/// "padding" keys and their per-side variants are listed.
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
		"CssClass",
		"InlineCss",
	];

	/// <summary>
	/// Empty here; the page settings use this list for CssClass and InlineCss instead.
	/// </summary>
	private string[] forbiddenSettingKeys = [];

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DisplaySettingsCoreContent>(0);
		builder.AddComponentParameter(1, "Id", Id);
		builder.AddComponentParameter(2, "DisplaySettingType", DisplaySettingType.Container);
		builder.AddComponentParameter(3, "AllowedSettingKeys", allowedSettingKeys);
		builder.AddComponentParameter(4, "ForbiddenSettingKeys", forbiddenSettingKeys);
		builder.CloseComponent();
	}
}
