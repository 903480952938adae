/*
 * Edits a whole-number-formatted decimal field with a spin editor. Minimum and maximum come from
 * the up-down field definition, and a missing bound counts as 0. The maximum is applied only when
 * it is above zero. The value goes through the base class's GetCoreValue and SetCoreValue together
 * with ValueChanged.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents
{
	public sealed partial class NumericUpDownDataInputComponent : DataInputComponentBase
	{
		/// <summary>
		/// Null when Info or its definition is null, so both bounds become 0. A definition of
		/// another type throws InvalidCastException.
		/// </summary>
		private WebStyleFieldDefinitionSingleLineUpDown RealFieldDefinition => (WebStyleFieldDefinitionSingleLineUpDown)Info?.FieldDefinition;

		private decimal MinimumValue => (decimal)(RealFieldDefinition?.MinimumValue ?? 0);

		private decimal MaximumValue => (decimal)(RealFieldDefinition?.MaximumValue ?? 0);

		/// <summary>
		/// A missing or zero maximum, or a negative one such as -5, means no upper limit. A maximum
		/// of 10 caps the editor at 10.
		/// </summary>
		private bool HasMaximumValue => MaximumValue > 0;

		[Parameter]
		public decimal Value
		{
			get => GetCoreValue<decimal>();
			set => SetCoreValue(value, ValueChanged);
		}

		[Parameter]
		public EventCallback<decimal> ValueChanged { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			// The two branches differ only in MaxValue. With no maximum, the editor gets no cap
			// rather than a cap of 0, which with the default minimum of 0 would pin the value at
			// 0.
			if (HasMaximumValue)
			{
				__builder.OpenComponent<DevExpress.Blazor.DxSpinEdit<decimal>>(0);
				int __seq1 = 1;
				__builder.AddComponentParameter(__seq1, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.CssClass), "zp-article-numeric w-100");
				int __seq2 = 2;
				// The standard N0 format shows no decimal places, with group separators, so 1234.6
				// displays as 1,235 while Value keeps the exact decimal.
				__builder.AddComponentParameter(__seq2, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.DisplayFormat), "N0");
				int __seq3 = 3;
				__builder.AddComponentParameter(__seq3, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.MinValue), MinimumValue);
				int __seq4 = 4;
				__builder.AddComponentParameter(__seq4, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.MaxValue), MaximumValue);
				int __seq5 = 5;
				__builder.AddComponentParameter(__seq5, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.Value), Value);
				int __seq6 = 6;
				// Spinning or typing assigns Value, which passes the number and ValueChanged to
				// SetCoreValue.
				__builder.AddComponentParameter(__seq6, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.ValueChanged), Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value)));
				int __seq7 = 7;
				__builder.AddComponentParameter(__seq7, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.ValueExpression), (System.Linq.Expressions.Expression<System.Func<decimal>>)(() => Value));
				__builder.CloseComponent();
			}
			else
			{
				// The sequence numbers start at 8 rather than 0, so the renderer sees a different
				// component. When HasMaximumValue flips, the editor is rebuilt rather than updated
				// in place.
				__builder.OpenComponent<DevExpress.Blazor.DxSpinEdit<decimal>>(8);
				int __seq8 = 9;
				__builder.AddComponentParameter(__seq8, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.CssClass), "zp-article-numeric w-100");
				int __seq9 = 10;
				__builder.AddComponentParameter(__seq9, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.DisplayFormat), "N0");
				int __seq10 = 11;
				__builder.AddComponentParameter(__seq10, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.MinValue), MinimumValue);
				int __seq11 = 12;
				__builder.AddComponentParameter(__seq11, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.Value), Value);
				int __seq12 = 13;
				__builder.AddComponentParameter(__seq12, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.ValueChanged), Microsoft.AspNetCore.Components.EventCallback.Factory.Create<decimal>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value)));
				int __seq13 = 14;
				__builder.AddComponentParameter(__seq13, nameof(DevExpress.Blazor.DxSpinEdit<decimal>.ValueExpression), (System.Linq.Expressions.Expression<System.Func<decimal>>)(() => Value));
				__builder.CloseComponent();
			}
		}
		#nullable disable
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private MainFormContext Context { get; set; }
	}
}
