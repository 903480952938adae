/*
 * Code-behind for a form editor bound to a CSS gradient model. Every value passed in is cloned on
 * assignment, and every change sent out through ValueChanged is a further clone, so the parent and
 * this component never hold the same instance. The defaults are rebuilt from the field definition
 * on each parameter pass.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;

namespace NorvoFen.Main.Display.Editors
{
	public sealed partial class DisplayEditorCssGradientSelect : MainComponentChildPanelsBase
	{
		[Inject]
		MainFormContext Context { get; set; } = default!;

		[Parameter]
		public int TabIndex { get; set; }

		[Parameter]
		public string ContextId { get; set; }

		[Parameter]
		public string FieldName { get; set; }

		[Parameter]
		public RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.WebStyleFieldDefinitionCssGradientSelect Definition { get; set; }


		private CssGradientModel _defaultValue;

		/// <summary>
		/// Holds the component's own copy; the Value setter clones into it on every assignment.
		/// </summary>
		private CssGradientModel Value_unclonated;


		private CssGradientModel CurrentValue
		{
			get => this.Value;
			set
			{
				// Unchanged models end here without raising ValueChanged.
				if (CssGradientController.AreModelsEqual(this.Value, value))
				{
					return;
				}
				this.Value = value;
				// Value has already stored one clone; the parent receives a separate clone.
				ValueChanged.InvokeAsync(CssGradientController.CloneModel(value));
			}
		}

		[Parameter]
		public CssGradientModel Value
		{
			get => this.Value_unclonated;
			set => this.Value_unclonated = CssGradientController.CloneModel(value);
		}


		[Parameter]
		public EventCallback<CssGradientModel> ValueChanged { get; set; }

		protected override Task OnParametersSetAsync()
		{
			// Recomputed on each parameter pass, so a changed Definition takes effect.
			this._defaultValue = CssGradientController.GetDefaults(this.Definition?.Defaults);

			return base.OnParametersSetAsync();
		}
	}
}
