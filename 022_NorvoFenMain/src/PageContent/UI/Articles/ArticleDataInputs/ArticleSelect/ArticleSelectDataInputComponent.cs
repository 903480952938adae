/*
 * A read-only text box shows the stored article reference as a readable article name, and its left
 * button opens the article selection popup to change that reference. Value reads and writes this
 * field's entry in the shared editor model through the base class helpers, so setting it also
 * notifies ValueChanged and the model. The display text is rebuilt after each parameter update and
 * after each confirmed selection, since the Value setter itself does not touch it.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;

using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleSelect.Configuration;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleSelect;

public sealed class ArticleSelectDataInputComponent : DataInputComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter]
	public string? Value
	{
		get => GetCoreValue<string?>();
		set => SetCoreValue(value, ValueChanged);
	}

	[Parameter]
	public EventCallback<string?> ValueChanged { get; set; }

	private WebStyleFieldDefinitionArticleSelect RealFieldDefinition
	{
		get
		{
			// Casts the field definition to the article-select kind; a definition of any other
			// kind makes this cast throw InvalidCastException.
			return (WebStyleFieldDefinitionArticleSelect)Info?.FieldDefinition!;
		}
	}

	private string? valueUserReadable { get; set; }

	protected override Task OnParametersSetAsync()
	{
		buildUserReadableName();
		return base.OnParametersSetAsync();
	}

	/// <summary>
	/// An empty or null value gives an empty display text; otherwise the ID string is looked up
	/// lazily in the project's article manager, and an ID it does not find falls back to showing
	/// the raw ID string.
	/// </summary>
	private void buildUserReadableName()
	{
		if (string.IsNullOrEmpty(this.Value))
		{
			this.valueUserReadable = string.Empty;
			return;
		}
		WebArticle webArticle = MainHost.Instance.Project.ArticleManager.GetArticleByObjectIDLazy(this.Value);
		this.valueUserReadable = ((webArticle != null) ? webArticle.NameIntelligent : this.Value);

	}

	/// <summary>
	/// A cancelled popup or a result without configuration data leaves Value untouched; "no
	/// article" clears it to null; otherwise the chosen numeric ID is turned into an object ID
	/// string, and an ID the article manager does not find also leaves Value as it was.
	/// </summary>
	private async Task SelectArticle(MouseEventArgs arg)
	{
		ModalResult result = await ArticleSelectConfigurationComponentHelper.ShowArticleSelectConfigurationComponent(this.Modal, this.Model, this.Info);
		if (!result.Confirmed)
		{
			return;
		}
		ArticleSelectConfigurationComponentResult? config = result.GetData<ArticleSelectConfigurationComponentResult>();
		if (config == null)
		{
			return;
		}
		if (config.WantNoArticle)
		{
			Value = null;
		}
		else
		{
			WebArticle webArticle = MainHost.Instance.Project.ArticleManager.GetArticleByID(config.SelectedArticleId);
			if (webArticle != null)
			{
				Value = WebHelper.BuildObjectIDString(webArticle);
			}
		}
		// Value's setter does not refresh the display text, so it is rebuilt here before the next
		// render.
		buildUserReadableName();
		updateUi();
	}

	private void updateUi()
	{

	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxTextBox>(0);
		builder.AddComponentParameter(1, "CssClass", "zp-textbox");
		builder.AddComponentParameter(2, "NullText", "Artikel auswählen");
		// Read-only, so the text only changes through the popup; the TextChanged binding merely
		// keeps the local display copy in step.
		builder.AddComponentParameter(3, "ReadOnly", true);
		builder.AddComponentParameter(4, "Text", valueUserReadable);
		builder.AddComponentParameter(5, "TextChanged", EventCallback.Factory.Create<string>(this, (string newValue) => valueUserReadable = newValue));
		builder.AddComponentParameter(6, "TextExpression", (Expression<Func<string>>)(() => valueUserReadable!));
		builder.AddAttribute(7, "Buttons", (RenderFragment)(buttons =>
		{
			buttons.OpenComponent<DxEditorButton>(8);
			buttons.AddComponentParameter(9, "IconCssClass", "bi bi-card-list");
			buttons.AddComponentParameter(10, "Tooltip", "Artikel auswählen");
			buttons.AddComponentParameter(11, "Position", EditorButtonPosition.Left);
			buttons.AddComponentParameter(12, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SelectArticle));
			buttons.CloseComponent();
		}));
		builder.CloseComponent();
	}
}
