/*
 * Edits a single-line text field. When the text box field definition is marked as a password, it
 * renders a plain HTML password input bound on every keystroke. Otherwise it renders a DevExpress
 * text box. Both paths read and write Value, which goes through the base class's GetCoreValue and
 * SetCoreValue with ValueChanged.
 */
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents
{
	public sealed partial class TextBoxDataInputComponent : DataInputComponentBase
	{
		/// <summary>
		/// Null when Info or its definition is null, which makes IsPassword false. A definition of
		/// another type throws InvalidCastException.
		/// </summary>
		private WebStyleFieldDefinitionTextBoxSingleLine RealFieldDefinition => (WebStyleFieldDefinitionTextBoxSingleLine)Info?.FieldDefinition;

		private bool IsPassword => RealFieldDefinition?.IsPassword ?? false;

		[Parameter]
		public string Value
		{
			get => GetCoreValue<string>();
			set => SetCoreValue(value, ValueChanged);
		}

		[Parameter]
		public EventCallback<string> ValueChanged { get; set; }

		protected override void BuildRenderTree(RenderTreeBuilder __builder)
		{
			// The two branches use separate sequence ranges, 0–6 and 7–12. Changing the password
			// flag replaces the input rather than patching it.
			if (IsPassword)
			{
				__builder.OpenElement(0, "input");
				__builder.AddAttribute(1, "class", "form-control zp-article-textbox");
				__builder.AddAttribute(2, "type", "password");
				// The standard new-password token asks browsers not to fill in saved passwords.
				__builder.AddAttribute(3, "autocomplete", "new-password");
				__builder.AddAttribute(4, "spellcheck", "false");
				__builder.AddAttribute(5, "value", Microsoft.AspNetCore.Components.BindConverter.FormatValue(Value));
				// The oninput binder updates Value on each keystroke, not only when the field
				// loses focus.
				__builder.AddAttribute<Microsoft.AspNetCore.Components.ChangeEventArgs>(6, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.CreateBinder(this, __value => Value = __value, Value));
				// Marks value as set by the input event, so the renderer keeps the DOM value in
				// sync with what the user typed.
				__builder.SetUpdatesAttributeName("value");
				__builder.CloseElement();
			}
			else
			{
				__builder.OpenComponent<DevExpress.Blazor.DxTextBox>(7);
				int __seq1 = 8;
				__builder.AddComponentParameter(__seq1, nameof(DevExpress.Blazor.DxTextBox.CssClass), "zp-article-textbox");
				int __seq2 = 9;
				__builder.AddComponentParameter(__seq2, nameof(DevExpress.Blazor.DxTextBox.NullText), "");
				int __seq3 = 10;
				__builder.AddComponentParameter(__seq3, nameof(DevExpress.Blazor.DxTextBox.Text), Value);
				int __seq4 = 11;
				// Each text change from the box assigns Value, which passes the text and
				// ValueChanged to SetCoreValue.
				__builder.AddComponentParameter(__seq4, nameof(DevExpress.Blazor.DxTextBox.TextChanged), Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => Value = __value, Value)));
				int __seq5 = 12;
				__builder.AddComponentParameter(__seq5, nameof(DevExpress.Blazor.DxTextBox.TextExpression), (System.Linq.Expressions.Expression<System.Func<string>>)(() => Value));
				__builder.CloseComponent();
			}
		}
		#nullable disable
		[global::Microsoft.AspNetCore.Components.InjectAttribute] private MainFormContext Context { get; set; }
	}
}
