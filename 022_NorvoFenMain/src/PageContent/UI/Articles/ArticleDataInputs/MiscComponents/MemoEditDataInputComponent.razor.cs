/*
 * Edits a multi-line text field with a memo editor. The text is read and written through the base
 * class's GetCoreValue and SetCoreValue, which receive ValueChanged. The placeholder comes from
 * the multi-line text box field definition.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents
{
	public sealed partial class MemoEditDataInputComponent : DataInputComponentBase
	{
		/// <summary>
		/// Null when Info or its definition is null, so the placeholder is null. A definition of
		/// another type throws InvalidCastException.
		/// </summary>
		private WebStyleFieldDefinitionTextBoxMultiLine RealFieldDefinition => (WebStyleFieldDefinitionTextBoxMultiLine)Info?.FieldDefinition;

		[Parameter]
		public string Value
		{
			// Storage of the value belongs to the base class. This property holds no state of its
			// own.
			get => GetCoreValue<string>();
			set => SetCoreValue(value, ValueChanged);
		}

		[Parameter]
		public EventCallback<string> ValueChanged { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			__builder.OpenComponent<DevExpress.Blazor.DxMemo>(0);
			int __seq1 = 1;
			__builder.AddComponentParameter(__seq1, nameof(DevExpress.Blazor.DxMemo.CssClass), "");
			int __seq2 = 2;
			__builder.AddComponentParameter(__seq2, nameof(DevExpress.Blazor.DxMemo.NullText), RealFieldDefinition?.PlaceholderText);
			int __seq3 = 3;
			__builder.AddComponentParameter(__seq3, nameof(DevExpress.Blazor.DxMemo.Text), Value);
			int __seq4 = 4;
			// Each edit in the memo assigns Value, which passes the new text and ValueChanged to
			// SetCoreValue.
			__builder.AddComponentParameter(__seq4, nameof(DevExpress.Blazor.DxMemo.TextChanged), Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value)));
			int __seq5 = 5;
			// Gives the editor an expression that points at Value, so the editor can tie the
			// binding to that property.
			__builder.AddComponentParameter(__seq5, nameof(DevExpress.Blazor.DxMemo.TextExpression), (System.Linq.Expressions.Expression<System.Func<string>>)(() => Value));
			__builder.CloseComponent();
		}
		#nullable disable
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private MainFormContext Context { get; set; }
	}
}
