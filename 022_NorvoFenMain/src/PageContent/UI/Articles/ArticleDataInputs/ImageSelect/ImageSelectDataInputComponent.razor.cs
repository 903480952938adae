/*
 * Binds an image-select field to a string value: Value reads from and writes to the base class's
 * core value store, handing ValueChanged to SetCoreValue for two-way binding.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Fields;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;

public sealed partial class ImageSelectDataInputComponent : DataInputComponentBase
{
	/// <summary>
	/// A null Info or definition gives null, while a definition of another type throws
	/// InvalidCastException.
	/// </summary>
	private WebStyleFieldDefinitionImageSelect? RealFieldDefinition => (WebStyleFieldDefinitionImageSelect?)Info?.FieldDefinition;

	[Parameter]
	public string? Value
	{
		get => GetCoreValue< string?>();
		set => SetCoreValue( value, ValueChanged );
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }
}
