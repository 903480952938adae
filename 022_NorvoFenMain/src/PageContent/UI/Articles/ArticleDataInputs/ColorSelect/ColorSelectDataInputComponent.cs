/*
 * Adapts ColorSelectComponent to the data-input base class. On every parameter set, it reads the
 * first default of the colour field definition and keeps it both as text and as a parsed Color.
 * Reading Value asks the base for the stored value, with that text as the fallback. Writing Value
 * turns null into an empty string and passes it to the base with ValueChanged. The child's
 * ColorChanged writes Value, so clearing the colour stores "".
 */
using System.Drawing;

using EldaFen;

using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBase.Sys.Json;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;


namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect
{
	public sealed class ColorSelectDataInputComponent : DataInputComponentBase
	{
		#region private variables
		private string? defaultColorString;
		private Color? defaultColorValue;
		#endregion private variables

		#region public parameters
		[Parameter]
		public string? Value
		{
			// When the base supplies the default, the field definition's default text is shown as
			// the current colour.
			get => this.GetCoreValue<string?>(
				additionalFieldSuffix: null,
				defaultValue: this.defaultColorString,
				convertFunc: null
				);
			set => this.SetCoreValue(
				NormalizeStoredColor(value),
				this.ValueChanged,
				additionalFieldSuffix: null
				);
		}
		[Parameter]
		public EventCallback<string> ValueChanged { get; set; }
		#endregion public parameters

		#region private properties
		/// <summary>
		/// The explicit cast throws if the field definition is of another type, and yields null
		/// when Info or its definition is null.
		/// </summary>
		private WebStyleFieldDefinitionColorSelect? RealFieldDefinition => (WebStyleFieldDefinitionColorSelect?)this.Info?.FieldDefinition;
		[Inject]
		private MainFormContext? Context { get; set; }
		#endregion private properties

		#region overrides
		protected override Task OnParametersSetAsync()
		{
			// With no field definition or no defaults, both cached defaults become null, and the
			// child shows no default button.
			var defaultStyleDefault = this.RealFieldDefinition?.Defaults?.FirstOrDefault();
			var defaultValue = defaultStyleDefault?.Value?.ValueLazy<object>();
			var cc = ColorConvertingHelper.Instance;

			this.defaultColorString = defaultValue?.ToString();
			this.defaultColorValue = cc.ConvertHtmlColorToColor(this.defaultColorString);

			return base.OnParametersSetAsync();
		}
		#endregion overrides

		#region helper functions
		/// <summary>
		/// Example: null becomes "", and any other string passes through unchanged.
		/// </summary>
		private static string? NormalizeStoredColor(string? value) => value ?? string.Empty;
		#endregion helper functions

		#region rendering
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<ColorSelectComponent>(0);
			// DefaultClearsColor is not passed, so the child's default button offers the parsed
			// default colour.
			builder.AddComponentParameter(1, nameof(ColorSelectComponent.DefaultColor), this.defaultColorValue);
			builder.AddComponentParameter(2, nameof(ColorSelectComponent.Color), this.Value);
			builder.AddComponentParameter(3, nameof(ColorSelectComponent.ColorChanged), EventCallback.Factory.Create<string>(this, (string newValue) => this.Value = newValue));
			builder.CloseComponent();
		}
		#endregion rendering
	}
}
