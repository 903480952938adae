/*
 * Connects the gradient picker to an article's stored field values under the field definition's
 * name. Reading Value returns the stored model, or a clone of the field's default when no keys
 * exist for that name. Writing Value stores the model and raises ValueChanged. Defaults are read
 * again from the field definition each time parameters are set. The picker gets both the value and
 * the default, and its changes come back through the Value setter.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Threading.Tasks;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.CssGradientSelect;

public sealed class CssGradientSelectDataInputComponent : DataInputComponentBase
{
	private CssGradientModel? defaultValue = null;

	[Inject]
	private MainFormContext? Context { get; set; }

	private WebStyleFieldDefinitionCssGradientSelect? RealFieldDefinition => (WebStyleFieldDefinitionCssGradientSelect?)Info?.FieldDefinition;

	[Parameter]
	public CssGradientModel? Value
	{
		get
		{
			var dict = GetCoreValuesDictionary();

			var fieldName = GetFieldDefinitionName();

			var model = CssGradientController.GetModel(dict, fieldName);

			// Missing keys, not an empty model, select the default, so a stored empty gradient is
			// returned as it is.
			if (!CssGradientController.HasModelKeys(dict, fieldName))
			{
				// Each read returns a fresh clone, so the picker never receives the cached
				// defaultValue instance itself.
				return CssGradientController.CloneModel(defaultValue);
			}

			return model;
		}
		set
		{
			var dict = GetCoreValuesDictionary();

			var fieldName = GetFieldDefinitionName();

			CssGradientController.PutModel(dict, fieldName, value);

			// ValueChanged is started without being awaited, so the setter returns before the
			// parent's handler finishes.
			_ = ValueChanged.InvokeAsync(value);
		}
	}

	[Parameter]
	public EventCallback<CssGradientModel?> ValueChanged { get; set; }

	protected override Task OnParametersSetAsync()
	{
		// A missing field definition passes null Defaults to GetDefaults.
		defaultValue = CssGradientController.GetDefaults(((WebStyleFieldDefinitionBase?)RealFieldDefinition)?.Defaults);

		return base.OnParametersSetAsync();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<CssGradientSelectComponent>(0);
		builder.AddComponentParameter(1, nameof(CssGradientSelectComponent.DefaultValue), defaultValue);
		builder.AddComponentParameter(2, nameof(CssGradientSelectComponent.Value), Value);
		// Picker changes go through the Value setter, which writes into the values dictionary
		// before the parent is notified.
		builder.AddComponentParameter(3, nameof(CssGradientSelectComponent.ValueChanged), EventCallback.Factory.Create<CssGradientModel?>(this, newValue => Value = newValue));
		builder.CloseComponent();
	}
}
