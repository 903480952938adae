/*
 * Renders DisplaySettingsCoreContent for a page with the given Id and the Page setting type. It
 * passes an empty AllowedSettingKeys list and a ForbiddenSettingKeys list holding only the
 * CssClass and InlineCss keys.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using ComponentBase = Microsoft.AspNetCore.Components.ComponentBase;


namespace NorvoFen.Main.MainMaui.Components.Display.Types;

public sealed class DisplaySettingsPage : DisplaySettingsBaseComponent
{
	[Parameter]
	public int Id { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private readonly string[] allowedSettingKeys = [];

	/// <summary>
	/// The container and paragraph variants list these two keys as allowed instead.
	/// </summary>
	private string[] forbiddenSettingKeys =
	[
		"CssClass",
		"InlineCss",
	];

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DisplaySettingsCoreContent>(0);
		builder.AddComponentParameter(1, "Id", Id);
		builder.AddComponentParameter(2, "DisplaySettingType", DisplaySettingType.Page);
		builder.AddComponentParameter(3, "AllowedSettingKeys", allowedSettingKeys);
		builder.AddComponentParameter(4, "ForbiddenSettingKeys", forbiddenSettingKeys);
		builder.CloseComponent();
	}
}
