/*
 * Binds one stored string to a native HTML WYSIWYG editor through the base class's core value. The
 * markup also gets values derived from the field definition and from the model's article chain:
 * the editor mode, the widget and field names, the project language and the article id.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditorNative;

public sealed partial class HtmlWysiwygEditorNativeDataInputComponent : DataInputComponentBase
{
	/// <summary>
	/// Gets the actual definition of the data input component.
	/// </summary>
	private WebStyleFieldDefinitionHtmlWysiwygEditorNative? RealFieldDefinition =>
		(WebStyleFieldDefinitionHtmlWysiwygEditorNative?)Info?.FieldDefinition;

	[Parameter]
	public string? Value
	{
		get => GetCoreValue<string?>();
		// Unlike the headline input, this passes the change callback to SetCoreValue instead of
		// invoking it directly.
		set => SetCoreValue(value, ValueChanged!);
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	[Parameter]
	public bool Minimal { get; set; }

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// The conditional operator binds looser than ||, so either flag being true gives "minimal".
	/// Both false or a missing definition gives "regular".
	/// </summary>
	private string EditorType => Minimal || (RealFieldDefinition?.MinimalEditor ?? false) ? "minimal" : "regular";
	private string? WidgetName => RealFieldDefinition?.StyleLike?.WidgetName;
	private string? FieldName => RealFieldDefinition?.Name;
	/// <summary>
	/// Any null link in the chain yields null.
	/// </summary>
	private string? Language2 => Info?.Model?.Provider?.Article?.Page?.ProjectFolder?.Language2;
	/// <summary>
	/// This is null when the model, provider or article is absent.
	/// </summary>
	private int? ArticleId => Info?.Model?.Provider?.Article?.ID;
} // class HtmlWysiwygEditorNativeDataInputComponent
