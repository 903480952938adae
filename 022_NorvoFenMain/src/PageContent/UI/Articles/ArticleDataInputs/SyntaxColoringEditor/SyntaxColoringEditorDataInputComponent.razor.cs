/*
 * Adapts SyntaxColoringEditorComponent to the data-input base: the field definition's Language
 * becomes the editor Mode, Value is read and written through GetCoreValue and SetCoreValue, and
 * editor edits come back through a callback that assigns Value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.SyntaxColoringEditor;

public sealed class SyntaxColoringEditorDataInputComponent : DataInputComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Null when Info is null, which leaves Mode null so the editor uses its default mode.
	/// </summary>
	private WebStyleFieldDefinitionHtmlSourceCodeEditor RealFieldDefinition =>
		(WebStyleFieldDefinitionHtmlSourceCodeEditor) Info?.FieldDefinition;

	[Parameter]
	public string Value
	{
		get
		{
			return GetCoreValue<string> ();
		}
		set
		{
			SetCoreValue (value, ValueChanged);
		}
	}

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<SyntaxColoringEditorComponent> (0);
		builder.AddComponentParameter (1, "Mode", RealFieldDefinition?.Language);
		builder.AddComponentParameter (2, "Value", Value);
		builder.AddComponentParameter (3, "ValueChanged", EventCallback.Factory.Create<string> (this, v => Value = v));
		builder.CloseComponent ();
	}
}
