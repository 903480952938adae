using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.UI.Articles.Common.Main;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;


namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal.Content;



/// <summary>
/// Main form content for editing a normal article.
/// </summary>
public sealed class ArticleEditNormalMainContentComponent
	: RalvenorComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Model that owns this component.
	/// </summary>
	[Parameter]
	public ArticleEditNormalComponentModel Model { get; set; }

	private bool _modelFilled;

	private void updateUi()
	{

	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();
		initiallyFill();
	}

	private void initiallyFill()
	{
		// The flag makes the fill step run once per component instance, although
		// OnParametersSetAsync runs on every parameter change.
		if (_modelFilled)
		{
			return;
		}

		_modelFilled = true;
	}

	/// <summary>
	/// Checks the validity of the article form values against the field definitions
	/// of the article's style.
	/// </summary>
	/// <remarks>
	/// This method validates all associated values. It is typically called before saving or
	/// submitting the form to ensure data integrity.
	/// </remarks>
	/// <param name="messageStore"> The validation message store of the edit form. </param>
	public void CheckIsValid(ValidationMessageStore messageStore)
	{
		var article = this.Model?.Article as WebArticle;
		var values = ((IDynamicDialogPartProvider?)article)?.Values;

		// Without a web article whose values are a StringObjectDictionary, no field is checked and
		// no message is added.
		if (article is null || values is null)
		{
			return;
		}

		// Field definitions are flattened, so fields nested in groups are checked as well. A
		// missing style gives an empty list.
		var fieldDefinition = article.ArticleStyle?.GetFieldDefinitionsDeepFlat() ?? [];

		foreach (var webStyleFieldDefinition in fieldDefinition)
		{
			// GUI-only fields and unnamed fields hold no stored value, so they are skipped before
			// any lookup by name.
			if (webStyleFieldDefinition.IsForGuiOnly)
			{
				continue;
			}

			if (string.IsNullOrWhiteSpace(webStyleFieldDefinition.Name))
			{
				continue;
			}

			DataExchangeController.CheckValidateValues(values, article.Name ?? string.Empty, webStyleFieldDefinition);

			// Newline and managed-list fields only get the collection-level check. The per-value
			// required check runs for all other types.
			if (webStyleFieldDefinition.FieldType is
				StyleFieldType.newline or
				StyleFieldType.managedlist)
			{
				continue;
			}

			// Values are indexed by field name, so this call depends on the dictionary's indexer
			// for a name that has no stored entry.
			DataExchangeController.CheckValidateValue(values[webStyleFieldDefinition.Name], article.Name, webStyleFieldDefinition, wantValidate: true);
		}
	}

	public void SaveChanges()
	{
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<ArticleSurfaceEditorComponent>(0);
		builder.AddComponentParameter(1, "Style", Model?.Article?.ArticleStyle);
		builder.AddComponentParameter(2, "Provider", Model?.Article);
		builder.CloseComponent();
	}
}
