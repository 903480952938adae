/*
 * Adapts FileSelectComponent to the article data-input framework. The field definition supplies
 * the allowed file types and whether clearing is offered. The string Value is bound two-way to the
 * inner component's FileObjectId. Reads and writes of Value go through the base class's
 * GetCoreValue and SetCoreValue, with ValueChanged passed along on writes.
 */
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI;
using NorvoFen.Main.Assets.UI.Files.Other;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.FileSelect;

public sealed class FileSelectDataInputComponent : DataInputComponentBase
{
	[Parameter]
	public string Value
	{
		get
		{
			return this.GetCoreValue<string>(null, null);
		}
		set
		{
			this.SetCoreValue(value, ValueChanged);
		}
	}

	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Null when Info or its field definition is missing; the cast throws for any other field
	/// definition type.
	/// </summary>
	private WebStyleFieldDefinitionFileSelect RealFieldDefinition => (WebStyleFieldDefinitionFileSelect)Info?.FieldDefinition;

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<FileSelectComponent>(0);
		builder.AddComponentParameter(1, "AllowedFileTypes", RealFieldDefinition?.AllowedFileTypes);
		// Without a field definition, clearing is turned off, unlike FileSelectComponent's own
		// default of true.
		builder.AddComponentParameter(2, "EnableNoneButton", RealFieldDefinition?.EnableNoneButton ?? false);
		builder.AddComponentParameter(3, "FileObjectId", Value);
		// The inner component reports the bare id, which is stored through the Value setter.
		builder.AddComponentParameter(4, "FileObjectIdChanged", EventCallback.Factory.Create<string>(this, value => Value = value));
		builder.CloseComponent();
	}
}
