/*
 * Fallback input for field types that have no editor. It renders a red alert whose German text
 * names the field type as not supported.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents
{
	public sealed partial class NotSupportedDataInputComponent : DataInputComponentBase
	{
		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			__builder.OpenElement(0, "div");
			__builder.OpenElement(1, "div");
			__builder.AddAttribute(2, "class", "alert alert-danger");
			__builder.AddMarkupContent(3, "\r\n\t\tDer Typ „");
			__builder.OpenElement(4, "strong");
			// When Info or the definition is null, nothing appears between the quotes.
			__builder.AddContent(5, Info?.FieldDefinition?.FieldType);
			__builder.CloseElement();
			__builder.AddMarkupContent(6, "“ wird nicht unterstützt.\r\n\t");
			__builder.CloseElement();
			__builder.CloseElement();
		}
		#nullable disable
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private MainFormContext Context { get; set; }
	}
}
