/*
 * Renders DisplaySettingsCoreContent for a paragraph with the given Id, the Paragraph setting
 * type, a fixed allowed-key list and an empty forbidden list. It also hands the core content a
 * callback, so a begin-new-container checkbox value raised inside it is forwarded to this
 * component's own BeginNewContainerCheckBoxValueChanged parameter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.MainMaui.Components.Display.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;


namespace NorvoFen.Main.MainMaui.Components.Display.Types;

public class DisplaySettingsParagraph : DisplaySettingsBaseComponent
{
	[Parameter]
	public int Id { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Adds column, device-visibility, minimum-height and justification keys to the spacing,
	/// background and CSS keys that the container list also has.
	/// </summary>
	private string[] allowedSettingKeys =
	[
		"column-count",
		"column-width-1",
		"column-width-unit-2",
		"column-width-2",
		"column-width-unit-1",
		"column-width-3",
		"column-width-unit-3",
		"column-width-4",
		"column-width-unit-4",
		"hideondevice",
		"margin-top",
		"margin-bottom",
		"margin",
		"padding-left",
		"padding-top",
		"padding-right",
		"padding-bottom",
		"padding",
		"animate",
		"CssClass",
		"InlineCss",
		"bgcolor",
		"bgimage",
		"bgimagesize",
		"bgimage-attachment",
		"bgimage-color",
		"bgimage-imageObjectID",
		"bgimage-imageTemporaryImageUrl",
		"bgimage-position",
		"bgimage-repeat",
		"bgimage-size",
		"minheight",
		"justifycontent",
	];

	private string[] forbiddenSettingKeys = [];

	[Parameter]
	public EventCallback<bool> BeginNewContainerCheckBoxValueChanged { get; set; }

	/// <summary>
	/// Awaits the parent's callback, so the core content's handler completes only after the parent
	/// has handled the new state.
	/// </summary>
	private async Task OnBeginNewContainerCheckBoxValueChanged(bool isChecked)
	{
		await BeginNewContainerCheckBoxValueChanged.InvokeAsync(isChecked);
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DisplaySettingsCoreContent>(0);
		builder.AddComponentParameter(1, "Id", Id);
		builder.AddComponentParameter(2, "DisplaySettingType", DisplaySettingType.Paragraph);
		builder.AddComponentParameter(3, "AllowedSettingKeys", allowedSettingKeys);
		builder.AddComponentParameter(4, "ForbiddenSettingKeys", forbiddenSettingKeys);
		// A fresh callback is created on every render, and it targets this component.
		builder.AddComponentParameter(5, "BeginNewContainerCheckBoxValueChanged",
			EventCallback.Factory.Create<bool>(this, async isChecked => await OnBeginNewContainerCheckBoxValueChanged(isChecked)));
		builder.CloseComponent();
	}
}
