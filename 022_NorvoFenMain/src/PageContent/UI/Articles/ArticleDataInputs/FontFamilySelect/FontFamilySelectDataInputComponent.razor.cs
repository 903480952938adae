/*
 * Wraps FontFamilySelectComponent for the article data-input base and keeps its value through the
 * base's core-value methods. The first default of the font-family field definition acts as the
 * implicit value: it is passed to GetCoreValue as the fallback, and choosing it stores null.
 */
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FontFamilySelect;

/// <summary>
/// Schriftfamilienauswahl
/// </summary>
public sealed class FontFamilySelectDataInputComponent : DataInputComponentBase
{
	/// <summary>
	/// Choosing the default, compared ignoring case, stores null instead of a copy of the default.
	/// </summary>
	[Parameter]
	public string? Value { get => this.GetCoreValue<string>(default, defaultValue); set => this.SetCoreValue<string>(value.EqualsNoCase(defaultValue) ? null : value, ValueChanged); }
	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	/// <summary>
	/// The explicit cast throws if the field definition has another type; the result is null if
	/// Info or its definition is null.
	/// </summary>
	private WebStyleFieldDefinitionFontFamily? RealFieldDefinition => (WebStyleFieldDefinitionFontFamily?)Info?.FieldDefinition;

	private string? defaultValue;

	protected override Task OnParametersSetAsync()
	{
		// Recomputed on each parameter set from the first default entry only, as a string; it is
		// null when any step in the chain is missing.
		defaultValue = RealFieldDefinition?.Defaults?.FirstOrDefault()?.Value?.ValueLazy<object>()?.ToString();
		return base.OnParametersSetAsync();
	}

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<FontFamilySelectComponent>(0);
		builder.AddComponentParameter(1, "Value", Value);
		builder.AddComponentParameter(2, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Value = value));
		builder.CloseComponent();
	}
}
