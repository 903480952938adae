/*
 * Edits one image article in two columns: the left one picks the image, and the right one edits
 * its description, its click action with an optional link, its animation, its output file name and
 * its alt text. Click, link and animation settings live in the article's Values dictionary, and
 * reads fall back to the article style's defaults. Description, alt text and file name live on the
 * image asset, which is looked up from the stored image ID and cached until that ID changes or
 * image management closes. The owner calls FlushEditorContentAsync and then SaveChanges, which
 * stores only the asset.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;

using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage.Content;

public sealed class ArticleEditSingleImageMainContentComponent : RalvenorComponentBase
{
	/// <summary>
	/// Makes initiallyFill run once, because OnParametersSetAsync runs again on every parameter
	/// update.
	/// </summary>
	private bool _modelFilled = false;

	[Inject] private MainFormContext Context { get; set; } = null!;

	[Parameter] public ArticleEditSingleImageComponentModel Model { get; set; } = null!;

	private string? imageObjectId
	{
		get => (string?) Model?.Article?.Values.GetValue("image");
		set
		{
			// Setting the same ID is a no-op, so the cached asset and its pending edits are kept.
			if (imageObjectId == value) return;
			// Dropping the cache makes the next getImageAsset resolve the newly chosen image, so
			// later description, alt text or file name edits don't land on the previous asset.
			_cachedImageAsset = null;
			if (Model is { Article: not null })
			{
				// The raw value is passed through IntelligentBuildObjectIDString with
				// ObjectType.Image before it is stored.
				Model.Article.Values["image"] = WebHelper.IntelligentBuildObjectIDString(value, ObjectType.Image);
			}
		}
	}

	private bool _extraControlsVisible = false;
	public void ShowHideExtraControls(bool show)
	{
		// Returns early when nothing changes, to avoid a needless rerender; InvokeAsync lets
		// callers outside the render context call this.
		if (_extraControlsVisible == show) return;
		_extraControlsVisible = show;
		_ = InvokeAsync(StateHasChanged);
	}

	private WebProjectFolder? _cacheProjectFolder = null;
	private WebProjectFolder? getProjectFolder()
	{
		// Because of ??=, a null result is not cached and is looked up again on the next call; a
		// found folder is kept for the component's lifetime.
		return _cacheProjectFolder ??=
			Model?.Article?.Page?.ProjectFolder;
	}

	private WebImageAsset? _cachedImageAsset = null;
	private WebImageAsset? getImageAsset()
	{
		// Cleared by the imageObjectId setter and by HandleImageManagementClosed; a null result is
		// retried on every call.
		return _cachedImageAsset ??=
			Model?.Article?.WebProject?.AssetManager.GetImageAssetByObjectID(imageObjectId);
	}

	private string? description
	{
		// The description is stored per project folder, so the same asset can carry different text
		// in other folders.
		get => getImageAsset()?.GetDynamicDescription(getProjectFolder());
		set
		{
			WebImageAsset? imageAsset = getImageAsset();
			
			if (imageAsset != null)
			{
				WebProjectFolder projectFolder = getProjectFolder();
				// Edits are silently dropped when no asset or no project folder resolves.
				if (projectFolder != null)
				{
					imageAsset.SetDynamicDescription(projectFolder, value);
				}
			}
		}
	}

	private string? language2 => getProjectFolder()?.Language2;

	private string outputFileName
	{
		// Shows the VectorOriginal file name without its prefix, and an empty string when no asset
		// resolves, so the text box never gets null.
		get => getImageAsset()?.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.VectorOriginal) ?? string.Empty;
		set
		{
			WebImageAsset? imageAsset = getImageAsset();
			if (imageAsset == null) return;
			// The trimmed name is applied to both the content copy and the working copy of the
			// asset.
			WebImageAssetFileNameController.SetContentCopyAndWorkingCopyOutputFileNames(
				imageAsset, value?.Trim(), false);
		}
	}

	private string? altText
	{
		get => getImageAsset()?.GetDynamicAltText(getProjectFolder());
		set
		{
			WebImageAsset? imageAsset = getImageAsset();
			
			if (imageAsset != null)
			{
				WebProjectFolder projectFolder = getProjectFolder();
				// As with the description, a missing asset or folder discards the typed alt text.
				if (projectFolder != null)
				{
					imageAsset.SetDynamicAltText(projectFolder, value);
				}
			}
		}
	}

	private UrlEnterResult clickAddress
	{
		// A new result is built on each read from three keys, each falling back to the style's
		// default; clicknofollow is turned into a bool by ConvertHelper.ToBoolean.
		get => new UrlEnterResult
		{
			Url = Model?.Article?.Values.GetValueOrDefault("clickurl", style),
			Target = Model?.Article?.Values.GetValueOrDefault("clicktarget", style),
			NoFollow = ConvertHelper.ToBoolean(Model?.Article?.Values.GetValueOrDefault("clicknofollow", style))
		};
		set
		{
			if (Model?.Article == null) return;
			// When the link dialog closes with no URL, the click action is forced to "off" and the
			// link row is hidden, so the combo box doesn't stay on "url" with no link; the three
			// link keys are still written afterwards.
			if (value != null && value.ClosedWithNoUrl == true)
			{
				Model.Article.Values["lightbox"] = "off";
				clickControlVisible = false;
			}
			Model.Article.Values["clickurl"] = value?.Url;
			Model.Article.Values["clicktarget"] = value?.Target;
			Model.Article.Values["clicknofollow"] = value?.NoFollow;
		}
	}

	private WebArticleStyle? style => (WebArticleStyle?) Model?.Article?.ArticleStyle;

	/// <summary>
	/// One combo box entry: Name is the shown text, and Value is the stored key, compared
	/// case-insensitively.
	/// </summary>
	private class ItemDataModel
	{
		public string Name { get; init; } = null!;
		public InsensitiveString Value { get; init; } = null!;
	}
	private List<ItemDataModel> clickComboBoxData = new List<ItemDataModel>();
	private List<ItemDataModel> animateComboBoxData = new List<ItemDataModel>();
	private InsensitiveString? clickComboBoxValue
	{
		// If the article has no value set, the style's default is shown.
		get => (InsensitiveString?) Model?.Article?.Values.GetValueOrDefault("lightbox", style);
		set
		{
			if (Model?.Article != null)
			{
				Model.Article.Values["lightbox"] = value?.ToString();
			}
			// The visibility is recomputed at once, so the link row appears or disappears in the
			// same render as the combo box change.
			clickControlVisible = isClickControlVisible(value);
		}
	}

	private InsensitiveString? animateComboBoxValue
	{
		get => (InsensitiveString?) Model?.Article?.Values.GetValueOrDefault("effect", style);
		set
		{
			if (Model?.Article != null)
			{
				Model.Article.Values["effect"] = value?.ToString();
			}
		}
	}

	private bool clickControlVisible = false;
	private HtmlWysiwygEditorComponent? descriptionEditor;
	private void updateUi()
	{
		// Derives link row visibility from the stored value, so an article that already has "url"
		// opens with the link row shown.
		clickControlVisible = isClickControlVisible(clickComboBoxValue);
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// one-time initialisation
		initiallyFill();

		updateUi();
	}

	private void initiallyFill()
	{
		if (_modelFilled) return;
		_modelFilled = true;

		// Each style default entry is a pair: Item1 is the display name and Item2 the stored
		// value; with no style, both lists stay empty and the combo boxes offer nothing.
		var lightboxValues = style?.GetDefaultList("_lightbox_values") ?? [];
		var effectValues = style?.GetDefaultList("_effect_values") ?? [];

		clickComboBoxData = lightboxValues.Select(x => new ItemDataModel { Name = x.Item1, Value = (InsensitiveString) x.Item2 }).ToList();
		animateComboBoxData = effectValues.Select(x => new ItemDataModel { Name = x.Item1, Value = (InsensitiveString) x.Item2 }).ToList();
	}

	private static bool isClickControlVisible(InsensitiveString? value)
	{
		if (value == null) return false;
		// The check ignores case, so "URL" and "url" both show the link row, while "off" or null
		// hides it.
		return value.ToString().EqualsNoCase("url");
	}

	public void CheckIsValid(ValidationMessageStore validationMessageStore)
	{
	}

	public void SaveChanges()
	{
		// Stores only the image asset (description, alt text, file name) and does nothing when no
		// asset resolves; changes to the article's Values are not stored here.
		getImageAsset()?.Store(StoreInformation.All);
	}

	public async Task FlushEditorContentAsync()
	{
		// descriptionEditor is set by the reference capture at render time, so it is null before
		// the first render.
		if (descriptionEditor != null)
		{
			// Lets the editor report content it has not yet passed on, so calling this before
			// SaveChanges brings the latest text into the description.
			await descriptionEditor.FlushContentFromEditorAsync();
		}
	}

	private void HandleImageManagementOpening()
	{
		// Stores pending edits to the current asset before the image management dialog opens.
		SaveChanges();
	}

	private async Task HandleImageManagementClosed()
	{
		// Clear cache so the description & other properties reflect the new image selection
		_cachedImageAsset = null;
		// The rerender reads description, alt text and file name again through a fresh asset
		// lookup.
		await InvokeAsync(StateHasChanged);
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The sequence numbers are fixed constants that must stay unique and unchanged between
		// renders, including the conditional link block, so the Blazor diff matches frames
		// correctly.
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "gap-3 zp-css-grid zp-single-image-content");
		builder.AddAttribute(2, "style", "--zp-grid-cols: 1fr 1fr");

		// Left column: image selection
		builder.OpenElement(3, "div");
		builder.OpenComponent<ImageEnterComponent>(4);
		builder.AddComponentParameter(5, "EnableNoneButton", false);
		builder.AddComponentParameter(6, "EnableImageManagementButton", true);
		builder.AddComponentParameter(7, "ImageManagementOpening", EventCallback.Factory.Create(this, HandleImageManagementOpening));
		builder.AddComponentParameter(8, "ImageManagementClosed", EventCallback.Factory.Create(this, HandleImageManagementClosed));
		builder.AddComponentParameter(9, "ImageObjectId", imageObjectId);
		builder.AddComponentParameter(10, "ImageObjectIdChanged", EventCallback.Factory.Create<string>(this, value => imageObjectId = value));
		builder.CloseComponent();
		builder.CloseElement();

		// Right column: image properties
		builder.OpenElement(11, "div");
		builder.AddAttribute(12, "class", "gap-3 zp-css-grid");
		// There is one flexible row for the description, then four max-content rows for click,
		// animation, file name and alt text, plus one more while the link row is shown; keep this
		// count in step with the child divs.
		builder.AddAttribute(13, "style",
			"--zp-grid-cols: 1fr; --zp-grid-rows: minmax(min-content, 1fr) max-content max-content max-content max-content" +
			(clickControlVisible ? " max-content" : ""));

		builder.OpenElement(14, "div");
		builder.AddAttribute(15, "class", "pb-3 zp-single-image-description");
		builder.AddMarkupContent(16, "<div>Bildbeschreibung</div>");
		builder.OpenElement(17, "div");
		builder.AddAttribute(18, "class", "zp-single-image-description-editor");
		builder.OpenComponent<HtmlWysiwygEditorComponent>(19);
		builder.AddComponentParameter(20, "Language2", language2);
		builder.AddComponentParameter(21, "EditorType", "minimal");
		builder.AddComponentParameter(22, "Content", description);
		builder.AddComponentParameter(23, "ContentChanged", EventCallback.Factory.Create<string>(this, value => description = value));
		// The captured reference is what FlushEditorContentAsync uses to reach the editor.
		builder.AddComponentReferenceCapture(24, value => descriptionEditor = (HtmlWysiwygEditorComponent) value);
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(25, "div");
		builder.AddMarkupContent(26, "<div>Bei Klick auf Bild</div>");
		builder.OpenComponent<DxComboBox<ItemDataModel, InsensitiveString>>(27);
		builder.AddComponentParameter(28, "Data", (IEnumerable<ItemDataModel>) clickComboBoxData);
		builder.AddComponentParameter(29, "TextFieldName", "Name");
		builder.AddComponentParameter(30, "ValueFieldName", "Value");
		builder.AddComponentParameter(31, "AllowUserInput", false);
		builder.AddComponentParameter(32, "NullText", "Bitte auswählen");
		builder.AddComponentParameter(33, "CssClass", "w-100");
		builder.AddComponentParameter(34, "Value", clickComboBoxValue);
		builder.AddComponentParameter(35, "ValueChanged", EventCallback.Factory.Create<InsensitiveString>(this, value => clickComboBoxValue = value));
		// The ValueExpression identifies the bound field for Blazor form handling; the
		// null-forgiving operator only silences the nullable warning.
		builder.AddComponentParameter(36, "ValueExpression", (Expression<Func<InsensitiveString>>) (() => clickComboBoxValue!));
		builder.CloseComponent();
		builder.CloseElement();

		// The link row is only rendered while the click action is "url", and it shifts no other
		// sequence numbers.
		if (clickControlVisible)
		{
			builder.OpenElement(37, "div");
			builder.AddMarkupContent(38, "<div>Link</div>");
			builder.OpenComponent<UrlEnterComponent>(39);
			builder.AddComponentParameter(40, "Value", clickAddress);
			builder.AddComponentParameter(41, "ValueChanged", EventCallback.Factory.Create<UrlEnterResult>(this, value => clickAddress = value));
			builder.CloseComponent();
			builder.CloseElement();
		}

		builder.OpenElement(42, "div");
		builder.AddMarkupContent(43, "<div>Animation</div>");
		builder.OpenComponent<DxComboBox<ItemDataModel, InsensitiveString>>(44);
		builder.AddComponentParameter(45, "Data", (IEnumerable<ItemDataModel>) animateComboBoxData);
		builder.AddComponentParameter(46, "TextFieldName", "Name");
		builder.AddComponentParameter(47, "ValueFieldName", "Value");
		builder.AddComponentParameter(48, "AllowUserInput", false);
		builder.AddComponentParameter(49, "NullText", "Bitte auswählen");
		builder.AddComponentParameter(50, "CssClass", "w-100");
		builder.AddComponentParameter(51, "Value", animateComboBoxValue);
		builder.AddComponentParameter(52, "ValueChanged", EventCallback.Factory.Create<InsensitiveString>(this, value => animateComboBoxValue = value));
		builder.AddComponentParameter(53, "ValueExpression", (Expression<Func<InsensitiveString>>) (() => animateComboBoxValue!));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(54, "div");
		builder.AddMarkupContent(55, "<div>Dateiname</div>");
		builder.OpenComponent<DxTextBox>(56);
		builder.AddComponentParameter(57, "CssClass", "w-100 zp-article-textbox");
		builder.AddComponentParameter(58, "Text", outputFileName);
		builder.AddComponentParameter(59, "TextChanged", EventCallback.Factory.Create<string>(this, value => outputFileName = value));
		// Binds the file name text box to outputFileName, whose setter writes straight to the
		// asset's file name controller.
		builder.AddComponentParameter(60, "TextExpression", (Expression<Func<string>>) (() => outputFileName));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(61, "div");
		builder.AddMarkupContent(62, "<div>Alt-Text</div>");
		builder.OpenComponent<DxTextBox>(63);
		builder.AddComponentParameter(64, "CssClass", "w-100 zp-article-textbox");
		builder.AddComponentParameter(65, "Text", altText);
		builder.AddComponentParameter(66, "TextChanged", EventCallback.Factory.Create<string>(this, value => altText = value));
		builder.AddComponentParameter(67, "TextExpression", (Expression<Func<string>>) (() => altText!));
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

}
