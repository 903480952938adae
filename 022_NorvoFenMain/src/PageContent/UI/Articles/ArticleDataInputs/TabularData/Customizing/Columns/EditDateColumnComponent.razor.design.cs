/*
 * Renders the column editor form. When a column is present, it lays out three labelled fields: a
 * text box for the name, a text box for HTML attributes and a drop-down for the type. Each field
 * is two-way bound to ColumnName, ColumnHtmlAttributes and ColumnType. Edits flow back through the
 * change callbacks into those properties, so the form and the component state stay in step. The
 * sequence numbers passed to the builder must stay unique and stable for Blazor's render diffing.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Columns {
	using System;
	using System.Linq.Expressions;
	using DevExpress.Blazor;
	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.CompilerServices;
	using Microsoft.AspNetCore.Components.Rendering;
	
	
	public sealed partial class EditDateColumnComponent : TabularDataColumnComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// With no column assigned, nothing is rendered, so none of the bound properties is
			// read during this render.
			if (Column != null)
			{
				builder.OpenElement(0, "div");
				builder.OpenElement(1, "div");
				builder.AddAttribute(2, "class", "mt-0");
				builder.AddMarkupContent(3, "<label>Name</label>\r\n\t\t\t");
				builder.OpenComponent<DxTextBox>(4);
				// OnDelayedInput pushes the text back after the user pauses typing rather than on
				// every keystroke.
				builder.AddComponentParameter(5, "BindValueMode", BindValueMode.OnDelayedInput);
				builder.AddComponentParameter(6, "Text", ColumnName);
				// The callback assigns the typed text to ColumnName; the trailing argument is the
				// current value, used only to infer the callback's type.
				builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => ColumnName = value, ColumnName)));
				// The expression names the bound property so form validation can attach messages
				// to this field.
				builder.AddComponentParameter(8, "TextExpression", (Expression<Func<string>>)(() => ColumnName));
				builder.CloseComponent();
				builder.CloseElement();
				builder.AddMarkupContent(9, "\r\n\r\n\t\t");
				builder.OpenElement(10, "div");
				builder.AddAttribute(11, "class", "mt-3");
				builder.AddMarkupContent(12, "<label>HTML-Attribute</label>\r\n\t\t\t");
				builder.OpenComponent<DxTextBox>(13);
				builder.AddComponentParameter(14, "BindValueMode", BindValueMode.OnDelayedInput);
				// The placeholder shown while the box is empty illustrates the expected
				// name="value" attribute syntax.
				builder.AddComponentParameter(15, "NullText", "attribute1=\"value1\" …");
				builder.AddComponentParameter(16, "Text", ColumnHtmlAttributes);
				builder.AddComponentParameter(17, "TextChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => ColumnHtmlAttributes = value, ColumnHtmlAttributes)));
				builder.AddComponentParameter(18, "TextExpression", (Expression<Func<string>>)(() => ColumnHtmlAttributes));
				builder.CloseComponent();
				builder.CloseElement();
				builder.AddMarkupContent(19, "\r\n\r\n\t\t");
				builder.OpenElement(20, "div");
				builder.AddAttribute(21, "class", "mt-5");
				builder.AddMarkupContent(22, "<label>Typ</label>\r\n\t\t\t");
				builder.OpenComponent<DxComboBox<TabularDataColumnComponentBase.TypeItemDataModel, string>>(23);
				builder.AddComponentParameter(24, "Data", typeDataItems);
				builder.AddComponentParameter(25, "TextFieldName", "Name");
				// The list shows each item's Name but stores its Value string in ColumnType.
				builder.AddComponentParameter(26, "ValueFieldName", "Value");
				// Free text is blocked, so ColumnType can only take Value strings from
				// typeDataItems.
				builder.AddComponentParameter(27, "AllowUserInput", false);
				builder.AddComponentParameter(28, "CssClass", "w-100");
				builder.AddComponentParameter(29, "Value", ColumnType);
				builder.AddComponentParameter(30, "ValueChanged", EventCallback.Factory.Create<string>(this, RuntimeHelpers.CreateInferredEventCallback(this, value => ColumnType = value, ColumnType)));
				builder.AddComponentParameter(31, "ValueExpression", (Expression<Func<string>>)(() => ColumnType));
				builder.CloseComponent();
				builder.CloseElement();
				builder.CloseElement();
			}
		}
	}
}
