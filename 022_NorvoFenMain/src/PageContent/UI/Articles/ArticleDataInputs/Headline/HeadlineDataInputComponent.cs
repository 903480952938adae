/*
 * Maps a headline onto four stored core values through the base class. The text uses the default
 * key, and alignment, level and color use the "_align", "_level" and "_color" suffixes. Reading
 * Value builds the object from these entries, using the field definition's defaults. Writing it
 * stores all four entries and then raises ValueChanged once.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Headline;

/// <summary>
/// Allows the user to edit a headline information.
/// </summary>
public sealed partial class HeadlineDataInputComponent : DataInputComponentBase
{
	/// <summary>
	/// Gets the actual definition of the data input component.
	/// </summary>
	private WebStyleFieldDefinitionSingleHeadline? RealFieldDefinition =>
		(WebStyleFieldDefinitionSingleHeadline?)Info?.FieldDefinition;

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter]
	public HeadlineInformation? Value
	{
		// Each read creates a new instance. For the level, a DefaultLevel of 2 gives "h2", and a
		// missing definition gives "h1".
		get => new()
		{
			Text = GetCoreValue<string?>(),
			Align = GetCoreValue<string?>("_align", RealFieldDefinition?.DefaultAlign),
			Level = GetCoreValue<string?>("_level", $"h{RealFieldDefinition?.DefaultLevel ?? 1}"),
			Color = GetCoreValue<string?>("_color", RealFieldDefinition?.DefaultColor),
		};
		set
		{
			// A null value writes null into all four entries. No callback is passed to
			// SetCoreValue here; notification happens once, below.
			SetCoreValue(value?.Text);
			SetCoreValue(value?.Align, null, "_align");
			SetCoreValue(value?.Level, null, "_level");
			SetCoreValue(value?.Color, null, "_color");

			// The task is not awaited, and a null value is passed on despite the null-forgiving
			// operator.
			ValueChanged.InvokeAsync(value!);
		}
	}

	[Parameter]
	public EventCallback<HeadlineInformation?> ValueChanged { get; set; }
} // class HeadlineDataInputComponent
