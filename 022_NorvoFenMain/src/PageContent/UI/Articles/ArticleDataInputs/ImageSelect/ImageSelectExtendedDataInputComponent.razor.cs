/*
 * Binds an extended image-select field to a string value through the base class's core value
 * store. It also derives an import image size from the field definition's width and height lookup
 * IDs, resolved against the current project.
 */
using System.Drawing;

using Microsoft.AspNetCore.Components;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Fields;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;

public sealed partial class ImageSelectExtendedDataInputComponent : DataInputComponentBase
{
	/// <summary>
	/// A null Info or definition gives null, while a definition of another type throws
	/// InvalidCastException.
	/// </summary>
	private WebStyleFieldDefinitionImageSelectExtended? RealFieldDefinition => (WebStyleFieldDefinitionImageSelectExtended?)Info?.FieldDefinition;

	private Size ImportImageSize
	{
		get
		{
			// The definition is read once into a local so that the null check and the lookup both
			// use the same instance.
			WebStyleFieldDefinitionImageSelectExtended? realFieldDefinition = RealFieldDefinition;
			// Without a field definition the result is Size.Empty. Otherwise the width and height
			// come from the two lookups.
			return realFieldDefinition is null
				? Size.Empty
				: LayoutReadWriteImageHelper.LookupImageDimensions(
					MainHost.Instance.Project,
					realFieldDefinition.WidthLookupUniqueID,
					realFieldDefinition.HeightLookupUniqueID );
		}
	}

	[Parameter]
	public string? Value
	{
		get => GetCoreValue< string?>();
		set => SetCoreValue( value, ValueChanged );
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }
}
