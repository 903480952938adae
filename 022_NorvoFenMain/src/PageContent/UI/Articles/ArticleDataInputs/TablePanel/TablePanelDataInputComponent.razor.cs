/*
 * Renders a table panel field as a CSS grid whose column and row track lists come from the panel
 * definition's Columns and Rows. Each child field is wrapped in a cell div whose inline style
 * GetChildStyle builds from the child's grid position, docking, size and margin. The child is then
 * rendered by CoreOneDynamicFieldHolderComponent with info created from the same Model. When
 * ShowGrid is set, every cell gets an orange border.
 */
using System;
using System.Collections.Generic;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.UI.Articles.Common.Main;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TablePanel;

public sealed class TablePanelDataInputComponent : DataInputComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; }

	private WebStyleFieldDefinitionTablePanel RealFieldDefinition =>
		(WebStyleFieldDefinitionTablePanel) Info?.FieldDefinition;

	/// <summary>
	/// Die Browser Components benötigen eine explizite Dimension mit Stretching,
	/// sonst können sie ihr natives Seitenverhältnis verwenden und überlappen andere Felder.
	/// Eingebettete TinyMCE-Editoren liegen in einem eigenen Container.
	/// Die Definitionskoordinaten gehören deshalb der globalen Browser-Komponente und dürfen den
	/// Editor-Wrapper nicht nochmals in das WebView-Grid einordnen.
	/// </summary>
	private string GetChildStyle(WebStyleFieldDefinitionBase fieldDefinition)
	{
		if (fieldDefinition == null)
		{
			return string.Empty;
		}

		var styles = new System.Text.StringBuilder ();
		// Definition indexes are zero-based while CSS grid lines start at 1, and the span is at
		// least 1: ColumnIndex 2 with ColumnSpan 0 gives "grid-column: 3 / span 1;".
		appendStyle (styles, $"grid-column: {fieldDefinition.ColumnIndex + 1} / span {Math.Max (1, fieldDefinition.ColumnSpan)}");

		// Only web browser children span rows and get explicit sizing; all other children occupy a
		// single row and their RowSpan is not used.
		if (fieldDefinition is WebStyleFieldDefinitionWebBrowser)
		{
			appendStyle (styles, $"grid-row: {fieldDefinition.RowIndex + 1} / span {Math.Max (1, fieldDefinition.RowSpan)}");
			appendWebBrowserLayoutStyles (styles, fieldDefinition);
		}
		else
		{
			appendStyle (styles, $"grid-row: {fieldDefinition.RowIndex + 1}");

			if (fieldDefinition is WebStyleFieldDefinitionHtmlWysiwygEditor or WebStyleFieldDefinitionHtmlWysiwygEditorNative)
			{
				appendEmbeddedHtmlEditorLayoutStyles (styles, fieldDefinition);
			}
		}

		if (RealFieldDefinition?.ShowGrid ?? false)
		{
			appendStyle (styles, "border: 1px solid orange");
		}

		return styles.ToString ();
	}

	/// <summary>
	/// Maps each row to one track size in order: rows Fixed 40, Relative 1 and AutoSize give "40px
	/// 1fr min-content". No rows give an empty string, and an unlisted style value throws.
	/// </summary>
	private string getRowsCssStyleValue()
	{
		var rows = new List<string> ();

		var list = RealFieldDefinition?.Rows;

		if (list != null)
		{
			foreach (var x in list)
			{
				switch (x.Style)
				{
					case TablePanelColumnOrRowStyle.Fixed:
						rows.Add ($"{x.Height}px");
						break;

					case TablePanelColumnOrRowStyle.Relative:
						rows.Add ($"{x.Height}fr");
						break;

					case TablePanelColumnOrRowStyle.AutoSize:
						rows.Add ("min-content");
						break;

					case TablePanelColumnOrRowStyle.Separator:
						rows.Add ("1rem");
						break;

					default:
						throw new ArgumentOutOfRangeException ();
				}
			}
		}

		return string.Join (" ", rows);
	}

	/// <summary>
	/// Same mapping as for rows, using Width instead of Height.
	/// </summary>
	private string getColsCssStyleValue()
	{
		var cols = new List<string> ();

		var list = RealFieldDefinition?.Columns;

		if (list != null)
		{
			foreach (var x in list)
			{
				switch (x.Style)
				{
					case TablePanelColumnOrRowStyle.Fixed:
						cols.Add ($"{x.Width}px");
						break;

					case TablePanelColumnOrRowStyle.Relative:
						cols.Add ($"{x.Width}fr");
						break;

					case TablePanelColumnOrRowStyle.AutoSize:
						cols.Add ("min-content");
						break;

					case TablePanelColumnOrRowStyle.Separator:
						cols.Add ("1rem");
						break;

					default:
						throw new ArgumentOutOfRangeException ();
				}
			}
		}

		return string.Join (" ", cols);
	}

	/// <summary>
	/// Zero minimums let the grid item shrink below its content size; any size that is null or not
	/// positive adds no declaration, because getCssSizeDeclaration returns null and appendStyle
	/// skips it.
	/// </summary>
	private static void appendWebBrowserLayoutStyles(System.Text.StringBuilder styles, WebStyleFieldDefinitionBase fieldDefinition)
	{
		appendStyle (styles, "min-width: 0");
		appendStyle (styles, "min-height: 0");
		appendDockStyles (styles, fieldDefinition.Dock.ToDockStyle());

		appendStyle (styles, getCssSizeDeclaration ("width", fieldDefinition.GetWidth ()));
		appendStyle (styles, getCssSizeDeclaration ("height", fieldDefinition.GetHeight ()));
		appendStyle (styles, getCssSizeDeclaration ("min-width", fieldDefinition.GetMinWidth ()));
		appendStyle (styles, getCssSizeDeclaration ("min-height", fieldDefinition.GetMinHeight ()));
		appendStyle (styles, getCssSizeDeclaration ("max-width", fieldDefinition.GetMaxWidth ()));
		appendStyle (styles, getCssSizeDeclaration ("max-height", fieldDefinition.GetMaxHeight ()));
		appendStyle (styles, getCssSpacingDeclaration ("margin", fieldDefinition.Margin.ToPadding()));
	}

	private static void appendEmbeddedHtmlEditorLayoutStyles(System.Text.StringBuilder styles, WebStyleFieldDefinitionBase fieldDefinition)
	{
		appendStyle (styles, "min-width: 0");
		appendStyle (styles, "align-self: stretch");
		appendStyle (styles, "align-items: stretch");
		appendStyle (styles, "overflow: visible");
		appendDockStyles (styles, fieldDefinition.Dock.ToDockStyle());
		// The configured height becomes a minimum so the editor can still grow; without a positive
		// height "min-height: 0" is used.
		appendStyle (styles, getCssSizeDeclaration ("min-height", fieldDefinition.GetHeight ()) ?? "min-height: 0");
		appendStyle (styles, getCssSpacingDeclaration ("margin", fieldDefinition.Margin.ToPadding()));
	}

	/// <summary>
	/// Null adds nothing. Fill stretches on both axes, Left and Right only place horizontally, Top
	/// and Bottom stretch horizontally and place vertically, and any other value adds nothing.
	/// </summary>
	private static void appendDockStyles(System.Text.StringBuilder styles, System.Windows.Forms.DockStyle? dockStyle)
	{
		if (!dockStyle.HasValue)
		{
			return;
		}

		switch (dockStyle.Value)
		{
			case System.Windows.Forms.DockStyle.Fill:
				appendStyle (styles, "justify-self: stretch");
				appendStyle (styles, "align-self: stretch");
				appendStyle (styles, "align-items: stretch");
				break;
			case System.Windows.Forms.DockStyle.Left:
				appendStyle (styles, "justify-self: start");
				break;
			case System.Windows.Forms.DockStyle.Right:
				appendStyle (styles, "justify-self: end");
				break;
			case System.Windows.Forms.DockStyle.Top:
				appendStyle (styles, "justify-self: stretch");
				appendStyle (styles, "align-self: start");
				break;
			case System.Windows.Forms.DockStyle.Bottom:
				appendStyle (styles, "justify-self: stretch");
				appendStyle (styles, "align-self: end");
				break;
		}
	}

	/// <summary>
	/// Separates declarations with a space, trims them and adds a missing semicolon: "a: 1"
	/// followed by "b: 2;" gives "a: 1; b: 2;". Null or blank input is skipped, which is how
	/// optional declarations drop out.
	/// </summary>
	private static void appendStyle(System.Text.StringBuilder styles, string declaration)
	{
		if (string.IsNullOrWhiteSpace (declaration))
		{
			return;
		}

		if (styles.Length > 0)
		{
			styles.Append (' ');
		}

		styles.Append (declaration.Trim ());

		if (!declaration.TrimEnd ().EndsWith (';'))
		{
			styles.Append (';');
		}
	}

	/// <summary>
	/// Formats with invariant culture and at most three decimals: ("width", 120.5) gives "width:
	/// 120.5px" and 1.23456 gives "1.235px"; null, zero or negative gives null.
	/// </summary>
	private static string getCssSizeDeclaration(string cssPropertyName, double? value)
	{
		if (!value.HasValue || value.Value <= 0)
		{
			return null;
		}

		return cssPropertyName + ": " + value.Value.ToString ("0.###", System.Globalization.CultureInfo.InvariantCulture) + "px";
	}

	private static string getCssSpacingDeclaration(string cssPropertyName, System.Windows.Forms.Padding? padding)
	{
		if (!padding.HasValue)
		{
			return null;
		}

		// Emits CSS shorthand order top, right, bottom, left: a Padding with Left 1, Top 2, Right
		// 3, Bottom 4 gives "margin: 2px 3px 4px 1px".
		return $"{cssPropertyName}: {padding.Value.Top}px {padding.Value.Right}px {padding.Value.Bottom}px {padding.Value.Left}px";
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenElement (0, "div");
		builder.AddAttribute (1, "class", "zp-article-dynamic-grid zp-form-control");
		builder.AddAttribute (2, "style", $"grid-template-columns: {getColsCssStyleValue ()}; grid-template-rows: {getRowsCssStyleValue ()};");

		// A null Info or field definition yields no children; the sequence numbers inside the loop
		// repeat for each child.
		foreach (var child in Info?.FieldDefinition?.GetChildren () ?? new List<WebStyleFieldDefinitionBase> ())
		{
			var childInfo = FieldCreationAndExchangeCombinedInformationHelper.CreateOne (child, Model);

			builder.OpenElement (3, "div");
			builder.AddAttribute (4, "class", "zp-article-grid-child");
			builder.AddAttribute (5, "style", GetChildStyle (childInfo.FieldDefinition));

			builder.OpenComponent<CoreOneDynamicFieldHolderComponent> (6);
			builder.AddComponentParameter (7, "Info", childInfo);
			builder.AddComponentParameter (8, "Model", Model);
			builder.CloseComponent ();

			builder.CloseElement ();
		}

		builder.CloseElement ();
	}
}
