/*
 * Edits one image asset's output file name and its per-language alt text and HTML description,
 * building its form in code rather than markup. The alt text and description for the selected
 * language are held in two backing fields and written to the asset on every edit. Switching
 * language first writes those fields back to the asset's DynamicSettings under
 * prefix-plus-language keys, then loads the new language's values. Writes reach the asset only
 * when the value differs, and each write sets a change flag. SaveChanges flushes the current
 * language and returns that flag, and an AI button can fill in the alt text from a modal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.Assets.UI.Images.Edit.AI;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Html;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Assets.UI.Images.Edit.Content
{
	public sealed class EditImagePropertiesNameComponent : RalvenorComponentBase
	{
		/// <summary>
		/// The settings key is the prefix followed by the normalized language, so alt text for "de"
		/// is stored under "AltText-de" and its description under "Description-de".
		/// </summary>
		private const string DynamicAltTextKeyPrefix = "AltText-";
		private const string DynamicDescriptionKeyPrefix = "Description-";

		/// <summary>
		/// Used both to remove duplicates from and to sort the language list, so "DE" and "de"
		/// count as one entry.
		/// </summary>
		private static readonly StringComparer LanguageComparer = StringComparer.OrdinalIgnoreCase;

		[Inject]
		private MainFormContext Context { get; set; }

		private string _language = string.Empty;
		private string _altTextValue = string.Empty;
		private string _descriptionValue = string.Empty;
		private List<string> languageList = new List<string>();
		/// <summary>
		/// Set by any write to the asset. It is cleared after the first render, so only writes made
		/// after that point are reported by SaveChanges.
		/// </summary>
		private bool _didSomethingChange = false;
		/// <summary>
		/// Lets fill run once, although OnParametersSetAsync runs again on each parameter update.
		/// </summary>
		private bool _initiallyFilled = false;
		/// <summary>
		/// True when there is more than one project folder; this counts folders, not distinct
		/// languages.
		/// </summary>
		private bool canSwitchLanguage = false;

		[Parameter]
		public int ImageAssetId { get; set; }

		[Parameter]
		public EditImagePropertiesComponentModel Model { get; set; }

		private bool canGenerateAltTextWithAi
		{
			get
			{
				return isAiAltTextSupportedImage(Model?.ImageAsset);
			}
		}

		/// <summary>
		/// The setter ignores repeated values; null is treated as an empty string.
		/// </summary>
		private string language
		{
			get
			{
				return _language;
			}
			set
			{
				if (value == null)
				{
					value = string.Empty;
				}

				if (_language != value)
				{
					// Flushes the outgoing language before loading the new one, so edits made in
					// the old language are kept. When the previous language is empty, as on the
					// first assignment from fill, there is nothing to flush. For example,
					// switching from "de" to "en" writes the fields to "AltText-de" and
					// "Description-de", then reads "AltText-en" and "Description-en".
					string previousLanguage = _language;
					if (!string.IsNullOrEmpty(previousLanguage))
					{
						StoreLanguageDependentValues(previousLanguage);
					}

					_language = value;
					LoadLanguageDependentValues(_language);
					// Language changes can come from the combo box or from the AI flow, so the
					// re-render is scheduled through the dispatcher.
					InvokeAsync(() => StateHasChanged());
				}
			}
		}

		private string fileName
		{
			get
			{
				if (Model?.ImageAsset == null)
				{
					return string.Empty;
				}

				// Shows the AltFile output name without its prefix, and an empty string when the
				// asset has none.
				return Model.ImageAsset.GetVisualOutputFileNameWithoutPrefix(ImageFileVersion3.AltFile) ?? string.Empty;
			}
			set
			{
				if (Model?.ImageAsset != null)
				{
					// The trimmed name is written to both the content copy and the working copy.
					// The change flag is set even when the name is unchanged.
					WebImageAssetFileNameController.SetContentCopyAndWorkingCopyOutputFileNames(Model.ImageAsset, value.Trim());
					_didSomethingChange = true;
				}
			}
		}

		private string altTextValue
		{
			get
			{
				return _altTextValue;
			}
			set
			{
				// Each edit is written straight to the asset under the current language, so the
				// asset stays in step with the text box.
				var newValue = value ?? string.Empty;
				if (_altTextValue != newValue)
				{
					_altTextValue = newValue;
					ApplyAltTextValue(language, _altTextValue);
				}
			}
		}

		private string descriptionValue
		{
			get
			{
				return _descriptionValue;
			}
			set
			{
				var newValue = value ?? string.Empty;
				if (_descriptionValue != newValue)
				{
					_descriptionValue = newValue;
					ApplyDescriptionValue(language, _descriptionValue);
				}
			}
		}

		private void updateUi()
		{
			// Reloads the fields from the asset for the current language. Earlier edits were
			// already written through, so nothing is lost.
			LoadLanguageDependentValues(language);
		}

		private void fill()
		{
			if (_initiallyFilled)
			{
				return;
			}

			_initiallyFilled = true;

			// Languages come from the Language2 value of each project folder. Blank entries are
			// dropped, and the rest are deduplicated and sorted.
			var projectFolders = MainHost.Instance.Project.PageManager.GetAllProjectFolders();
			canSwitchLanguage = projectFolders.Count > 1;
			languageList = projectFolders
				.Select(pf => pf.Language2)
				.Where(l => !string.IsNullOrWhiteSpace(l))
				.Distinct(LanguageComparer)
				.OrderBy(s => s, LanguageComparer)
				.ToList();
			// Assigning through the setter loads that language's values. With no languages, the
			// language stays empty and the fields stay empty.
			language = languageList.FirstOrDefault() ?? string.Empty;
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			fill();
			updateUi();
		}

		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}

		protected override void OnAfterRender(bool firstRender)
		{
			base.OnAfterRender(firstRender);
			if (firstRender)
			{
				// Discards any change flag raised while the component was being set up, so opening
				// the editor alone does not report a change.
				_didSomethingChange = false;
			}
		}

		public void CheckIsValid(ValidationMessageStore a)
		{
		}

		public bool SaveChanges()
		{
			// Writes the fields for the current language before reporting whether anything was
			// written since the first render.
			StoreLanguageDependentValues(language);
			return _didSomethingChange;
		}

		private async Task GenerateAltTextWithAiAsync()
		{
			if (Model?.ImageAsset == null)
			{
				return;
			}

			// Writes the current values first, so the asset matches what the modal is given.
			StoreLanguageDependentValues(language);

			var result = await AiImageAltTextComponentHelper.ShowAiImageAltTextComponent(Modal, new AiImageAltTextComponentInformation
			{
				ImageAsset = Model.ImageAsset,
				InitialLanguage = NormalizeLanguage(language),
				Languages = languageList,
				ExistingAltText = _altTextValue,
				DescriptionContext = createPlainDescriptionContext(_descriptionValue),
			});

			// A cancelled modal or blank text leaves the fields and the language unchanged.
			if (result == null || string.IsNullOrWhiteSpace(result.GeneratedAltText))
			{
				return;
			}

			// Switching language here stores the old language and loads the chosen one. The
			// generated text assigned next therefore replaces that language's alt text.
			if (!string.IsNullOrWhiteSpace(result.Language))
			{
				language = result.Language;
			}

			altTextValue = result.GeneratedAltText.Trim();
			await InvokeAsync(() => StateHasChanged());
		}

		private static bool isAiAltTextSupportedImage(WebImageAsset imageAsset)
		{
			// AI alt text is offered only for non-SVG images whose WebP processing is possible.
			// The button is hidden and disabled otherwise.
			return imageAsset != null
				&& !imageAsset.IsSvgImage
				&& imageAsset.CanProcessWebPImage;
		}

		private void LoadLanguageDependentValues(string languageToLoad)
		{
			// Without an asset, both fields are cleared rather than left holding values from a
			// previous asset.
			if (Model?.ImageAsset == null)
			{
				_altTextValue = string.Empty;
				_descriptionValue = string.Empty;
				return;
			}

			var asset = Model.ImageAsset;
			_altTextValue = ReadLanguageSpecificValue(asset, languageToLoad, DynamicAltTextKeyPrefix);
			_descriptionValue = ReadLanguageSpecificValue(asset, languageToLoad, DynamicDescriptionKeyPrefix);
		}

		private void StoreLanguageDependentValues(string languageToStore)
		{
			ApplyAltTextValue(languageToStore, _altTextValue);
			ApplyDescriptionValue(languageToStore, _descriptionValue);
		}

		private void ApplyAltTextValue(string languageCode, string newValue)
		{
			var asset = Model?.ImageAsset;
			if (asset == null)
			{
				return;
			}

			ApplyLanguageDependentValue(asset, languageCode, newValue, DynamicAltTextKeyPrefix, asset.SetDynamicAltText);
		}

		private void ApplyDescriptionValue(string languageCode, string newValue)
		{
			var asset = Model?.ImageAsset;
			if (asset == null)
			{
				return;
			}

			ApplyLanguageDependentValue(asset, languageCode, newValue, DynamicDescriptionKeyPrefix, asset.SetDynamicDescription);
		}

		private void ApplyLanguageDependentValue(WebImageAsset asset, string languageCode, string newValue, string keyPrefix, Action<string, string> setter)
		{
			var normalizedLanguage = NormalizeLanguage(languageCode);
			var normalizedValue = newValue ?? string.Empty;
			// Compares the stored value ordinally with the new one and skips the setter and the
			// change flag when they match. This keeps a reload or a re-entry of identical text
			// from counting as a change.
			var existingValue = ReadLanguageSpecificValue(asset, normalizedLanguage, keyPrefix);
			if (!string.Equals(existingValue, normalizedValue, StringComparison.Ordinal))
			{
				setter(normalizedLanguage, normalizedValue);
				_didSomethingChange = true;
			}
		}

		private string ReadLanguageSpecificValue(WebImageAsset asset, string languageCode, string keyPrefix)
		{
			var normalizedLanguage = NormalizeLanguage(languageCode);
			// An empty language yields no key, so an empty string is returned.
			if (string.IsNullOrEmpty(normalizedLanguage))
			{
				return string.Empty;
			}

			var key = keyPrefix + normalizedLanguage;
			if (asset.DynamicSettings.ContainsKey(key))
			{
				// A missing key and a null stored value both read as an empty string.
				return asset.DynamicSettings[key] ?? string.Empty;
			}

			return string.Empty;
		}

		private string NormalizeLanguage(string languageCode)
		{
			// Trims the code. A blank code falls back to the first listed language, so " en "
			// becomes "en", and null with the list ["de", "en"] becomes "de".
			var trimmedLanguage = languageCode?.Trim();
			if (!string.IsNullOrEmpty(trimmedLanguage))
			{
				return trimmedLanguage;
			}

			if (languageList.Count <= 0)
			{
				return string.Empty;
			}

			return languageList[0];
		}

		private static string createPlainDescriptionContext(string html)
		{
			var plainText = ProducerHtmlHelper.ConvertHtmlToPlainText(html) ?? string.Empty;
			// Runs of whitespace collapse to single spaces, and the result is cut to 800
			// characters. For example, plain text "A\n\n  B" becomes "A B".
			var normalized = Regex.Replace(plainText, @"\s+", " ").Trim();
			if (normalized.Length > 800)
			{
				return normalized.Substring(0, 800);
			}

			return normalized;
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers are fixed per source position. The language block, rendered only
			// when switching is allowed, uses its own range of numbers.
			builder.OpenElement(0, "div");
			builder.AddAttribute(1, "class", "d-flex flex-column h-100");
			builder.AddAttribute(2, "style", "min-height: 0;");

			// File name.
			builder.OpenElement(3, "div");
			builder.AddAttribute(4, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxTextBox>(5);
			builder.AddComponentParameter(6, "NullText", "");
			// The file name updates only after typing pauses, so the output name is not rewritten
			// on every keystroke. The alt text box below updates on every keystroke.
			builder.AddComponentParameter(7, "BindValueMode", BindValueMode.OnDelayedInput);
			builder.AddComponentParameter(8, "CssClass", "w-100");
			builder.AddComponentParameter(9, "Text", fileName);
			builder.AddComponentParameter(10, "TextChanged", EventCallback.Factory.Create<string>(this, value => fileName = value));
			builder.AddComponentParameter(11, "TextExpression", (Expression<Func<string>>)(() => fileName));
			builder.CloseComponent();
			builder.AddMarkupContent(12, "<label>Dateiname</label>");
			builder.CloseElement();

			// Alt text.
			builder.OpenElement(13, "div");
			builder.AddAttribute(14, "class", "zp-form-control pb-3");
			builder.OpenComponent<DxTextBox>(15);
			builder.AddComponentParameter(16, "NullText", "");
			builder.AddComponentParameter(17, "BindValueMode", BindValueMode.OnInput);
			builder.AddComponentParameter(18, "CssClass", "w-100");
			builder.AddComponentParameter(19, "Text", altTextValue);
			builder.AddComponentParameter(20, "TextChanged", EventCallback.Factory.Create<string>(this, value => altTextValue = value));
			builder.AddComponentParameter(21, "TextExpression", (Expression<Func<string>>)(() => altTextValue));
			builder.AddComponentParameter(22, "Buttons", (RenderFragment)(buttonsBuilder =>
			{
				buttonsBuilder.OpenComponent<DxEditorButton>(23);
				buttonsBuilder.AddComponentParameter(24, "IconCssClass", "bi bi-stars");
				buttonsBuilder.AddComponentParameter(25, "Tooltip", "Alt-Text mit KI erzeugen");
				buttonsBuilder.AddComponentParameter(26, "Enabled", canGenerateAltTextWithAi);
				buttonsBuilder.AddComponentParameter(27, "Visible", canGenerateAltTextWithAi);
				buttonsBuilder.AddComponentParameter(28, "Position", EditorButtonPosition.Left);
				// The click runs the AI flow, which opens the modal and may change the language
				// before setting the alt text.
				buttonsBuilder.AddComponentParameter(29, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, GenerateAltTextWithAiAsync));
				buttonsBuilder.CloseComponent();
			}));
			builder.CloseComponent();
			builder.AddMarkupContent(30, "<label>Alt-Text</label>");
			builder.CloseElement();

			// Description.
			builder.OpenElement(31, "div");
			builder.AddAttribute(32, "class", "zp-form-control pb-3 d-flex flex-column flex-grow-1");
			builder.AddAttribute(33, "style", "min-height: 0;");
			builder.AddMarkupContent(34, "<label>Beschreibung</label>");
			builder.OpenElement(35, "div");
			builder.AddAttribute(36, "class", "flex-grow-1 d-flex flex-column");
			builder.AddAttribute(37, "style", "min-height: 0;");
			builder.OpenComponent<HtmlWysiwygEditorComponent>(38);
			// The editor is given the current language, and its content changes go through the
			// descriptionValue setter.
			builder.AddComponentParameter(39, "Language2", language);
			builder.AddComponentParameter(40, "EditorType", "minimal");
			builder.AddComponentParameter(41, "Content", descriptionValue);
			builder.AddComponentParameter(42, "ContentChanged", EventCallback.Factory.Create<string>(this, value => descriptionValue = value));
			builder.CloseComponent();
			builder.CloseElement();
			builder.CloseElement();

			// Language selection.
			if (canSwitchLanguage)
			{
				builder.OpenElement(43, "div");
				builder.AddAttribute(44, "class", "pb-3 d-flex justify-content-end");
				builder.OpenComponent<DxComboBox<string, string>>(45);
				builder.AddComponentParameter(46, "Data", (IEnumerable<string>)languageList);
				builder.AddComponentParameter(47, "AllowUserInput", false);
				builder.AddComponentParameter(48, "NullText", "");
				builder.AddComponentParameter(49, "CssClass", "w-25");
				builder.AddComponentParameter(50, "Text", language);
				// The selection goes through the language setter, so picking a language stores the
				// current fields and loads the chosen language's values.
				builder.AddComponentParameter(51, "TextChanged", EventCallback.Factory.Create<string>(this, value => language = value));
				builder.AddComponentParameter(52, "TextExpression", (Expression<Func<string>>)(() => language));
				builder.CloseComponent();
				builder.CloseElement();
			}

			builder.CloseElement();
		}
	}
}
