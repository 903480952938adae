/*
 * Declares the display setting keys for a paragraph and passes them, with the paragraph Id and the
 * Paragraph setting type, to DisplaySettingsCoreContent. The allowed keys cover column count and
 * per-column widths and units, device hiding, spacing, animation, the two artificial CSS fields,
 * background, minimum height and content alignment. It also relays begin-new-container checkbox
 * changes: its own handler goes down to DisplaySettingsCoreContent and forwards each value to the
 * parent's BeginNewContainerCheckBoxValueChanged.
 */
using NorvoFen.Main.Display.Base;
using NorvoFen.Main.Display.Editors;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Tools.DataDefintion;

namespace NorvoFen.Main.Display.Types;

public class DisplaySettingsParagraph : DisplaySettingsBaseComponent
{
	/// <summary>
	/// Keys are matched as literal strings, so near-duplicates such as "bgimagesize" and
	/// "bgimage-size" count as two separate keys.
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
		nameof(DisplaySettingsArtificialFieldType.CssClass),
		nameof(DisplaySettingsArtificialFieldType.InlineCss),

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

	private string[] forbiddenSettingKeys =
	[
	];



	[Parameter]
	public int Id {
		get; set;
	}



	[Parameter]
	public EventCallback<bool> BeginNewContainerCheckBoxValueChanged { get; set; }

	/// <summary>
	/// Awaited so the parent's handler completes before this one returns; an unassigned callback
	/// completes without doing anything.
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
		// Wrapped with this component as receiver so the child raises the change through this
		// component instead of reaching the parent directly.
		builder.AddComponentParameter(5, "BeginNewContainerCheckBoxValueChanged",
			EventCallback.Factory.Create<bool>(this, OnBeginNewContainerCheckBoxValueChanged));
		builder.CloseComponent();
	}


	[Inject] private MainFormContext Context { get; init; } = null!;
}
