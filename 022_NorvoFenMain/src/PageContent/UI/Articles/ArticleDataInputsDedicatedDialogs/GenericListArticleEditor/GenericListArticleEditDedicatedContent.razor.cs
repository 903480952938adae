/*
 * Edits a list article as a series of items, each keeping its field values in its own dictionary.
 * Load reads the item count from the article's "header-count" value and builds one item per index,
 * and Save writes the count back, clears the stored item values and writes them again in list
 * order, followed by a summary text. Load also sets the sub-style and configuration that item
 * creation, validation and button labels depend on, so it has to run first. The add, delete and
 * move methods change the list, keep SelectedItemIndex on the affected item and call
 * NotifyChanged. Item buttons show a thumbnail, a text or a 1-based number, depending on the
 * configured header field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor.BusinessLogic;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;
using NorvoFen.Main.PageContent.UI.Articles.Common.Main;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Html;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.GenericListArticleEditor;

/// <summary>
/// Repräsentiert die fachlich implementierte dedizierte GenericListEditor-Komponente.
/// </summary>
public sealed partial class GenericListArticleEditDedicatedContent : ArticleEditDedicatedContentComponentBase
{
	/// <summary>
	/// Items in display order; Save writes each item's values under its position in this list.
	/// </summary>
	private readonly List<GenericListItem> genericListItems = [];
	/// <summary>
	/// Built from the article style in Load and shared by validation, the field check and every
	/// item's provider; stays null if the style is null.
	/// </summary>
	private WebArticleStyle? genericListSubStyle;
	private ConfigurationSettingsModel? genericListConfiguration;

	/// <summary>
	/// Liefert das PropertyEditor-Label für diese Stil-Gruppe / diesen Artikeltyp.
	/// </summary>
	public override string EditorLabel => "Listenelemente";

	/// <summary>
	/// Liefert den Button-Text der Array-Anzeige zum Hinzufügen eines Elements.
	/// </summary>
	public override string AddButtonText => "Element hinzufügen";

	/// <summary>
	/// Liefert die aktuelle Anzahl der Elemente im Editor.
	/// </summary>
	public override int CurrentItemCount => genericListItems.Count;

	/// <summary>
	/// Returns null instead of throwing when the index is -1 or past the end, for example after the
	/// last item was deleted.
	/// </summary>
	private GenericListItem? SelectedGenericListItem
	{
		get
		{
			if (SelectedItemIndex < 0 || SelectedItemIndex >= genericListItems.Count)
				return null;

			return genericListItems[SelectedItemIndex];
		}
	}

	private bool HasGenericListLocalFields
	{
		get
		{
			var fieldDefinitions = genericListSubStyle?.GetFieldDefinitionsDeepFlat()
				?? [];

			// True only if at least one field is actually stored, meaning it is not GUI-only and
			// has a name.
			return fieldDefinitions.Any(static x => x is not null && !x.IsForGuiOnly && !string.IsNullOrWhiteSpace(x.Name));
		}
	}

	private string GenericListEditorStyle
	{
		get
		{
			// Example: with a local height of 600, ShowMore set and a global height of 200, the
			// height becomes Math.Min(600, 420) = 420 and the result is
			// "--zp-generic-list-local-fields-min-height: 420px;". A height of 0 or less gives an
			// empty string, so no CSS variable is set.
			var height = genericListConfiguration?.LocalFieldsAreaHeight ?? 0;

			if (ShowMore && (genericListConfiguration?.GlobalFieldsAreaHeight ?? 0) > 0)
				height = Math.Min(height, 420);

			return height <= 0
				? string.Empty
				: $"--zp-generic-list-local-fields-min-height: {height}px;";
		}
	}

	/// <summary>
	/// Lädt den Inhalt des aktuellen WebArticle-Datenbestandes in das GUI.
	/// </summary>
	public override void Load()
	{
		// Clearing first keeps a repeated Load from appending duplicates; with no article the list
		// stays empty.
		genericListItems.Clear();

		var article = Article;

		if (article is null)
			return;

		// A null style passes this cast and is handled below, while a style of any other type
		// throws.
		var style = (WebArticleStyle)article.ArticleStyle;

		genericListConfiguration = ConfigurationSettingsController.Read(style);
		genericListSubStyle = style is null
			? null
			: SubArticleStyleController.CreateSubStyle(style);

		// A missing or unconvertible count falls back to 1, and zero or a negative count is raised
		// to 1, so the editor always starts with at least one item.
		var elementCount = ConvertHelper.ToInt32(article.Values.GetValue("header-count", null), 1);

		if (elementCount <= 0)
			elementCount = 1;

		for (var i = 0; i < elementCount; i++)
			genericListItems.Add(CreateGenericListItem(LocalValuesGenerator.FillFromArticleToLocal(article, i)));

		SelectedItemIndex = 0;
		NotifyChanged();
	}

	/// <summary>
	/// Schreibt den Inhalt des GUI in den WebArticle-Datenbestand zurück.
	/// </summary>
	public override void Save()
	{
		var article = Article;

		if (article is null)
			return;

		// Stores at least one item, matching the minimum that Load creates.
		if (genericListItems.Count <= 0)
		{
			genericListItems.Add(CreateGenericListItem(new StringObjectDictionary()));
			SelectedItemIndex = 0;
		}

		article.Values["header-count"] = genericListItems.Count;

		// Clearing before the refill keeps stale values from being left behind, for example the
		// values of index 3 after the list shrank from 4 items to 3.
		LocalValuesGenerator.ClearInArticle(article);

		for (var i = 0; i < genericListItems.Count; i++)
			LocalValuesGenerator.FillFromLocalToArticle(article, genericListItems[i].LocalValues, i);

		writeGenericListExcerpt(article);
	}

	/// <summary>
	/// Validiert den aktuellen Inhalt der dedizierten Komponente.
	/// </summary>
	/// <returns>
	/// Liefert eine Liste rein fachlicher Validierungsfehler.
	/// Leere Liste = gültig.
	/// </returns>
	public override IEnumerable<string> ValidateContent()
	{
		var article = Article;

		if (article is null)
			return [];

		foreach (var item in genericListItems)
		{
			// Field definitions are read again for every item, and an item without a sub-style
			// checks nothing.
			var fieldDefinitions = genericListSubStyle?.GetFieldDefinitionsDeepFlat()
				?? [];

			foreach (var fieldDefinition in fieldDefinitions)
			{
				if (fieldDefinition.IsForGuiOnly || string.IsNullOrWhiteSpace(fieldDefinition.Name))
					continue;

				DataExchangeController.CheckValidateValues(item.LocalValues, article.Name ?? string.Empty, fieldDefinition);

				// Sub-style and pipe fields get only the dictionary-wide check above, not the
				// single-value check.
				if (fieldDefinition.FieldType is StyleFieldType.UNTERGEORDNETER_WEB_STYLE or StyleFieldType.PIPE_WEBSTYLES)
					continue;

				DataExchangeController.CheckValidateValue(item.LocalValues[fieldDefinition.Name], article.Name, fieldDefinition, true);
			}
		}

		// The result is empty on every path; any reporting is left to the DataExchangeController
		// calls.
		return [];
	}

	/// <summary>
	/// Fügt der Liste ein neues, leeres Element hinzu.
	/// </summary>
	public override void AddItem()
	{
		// A new entry always starts empty.
		var localItemValues = new StringObjectDictionary();

		genericListItems.Add(CreateGenericListItem(localItemValues));

		// Selects the new item, which is always the last one.
		SelectedItemIndex = genericListItems.Count - 1;
		NotifyChanged();
	}

	/// <summary>
	/// Löscht das aktuell selektierte Element.
	/// </summary>
	public override void DeleteSelectedItem()
	{
		if (IsDeleteDisabled)
			return;

		genericListItems.RemoveAt(SelectedItemIndex);

		// Keeps the selection at the same position, or moves it to the new last item: deleting
		// index 2 of 3 selects index 1, and emptying the list gives -1.
		SelectedItemIndex = Math.Min(SelectedItemIndex, genericListItems.Count - 1);
		NotifyChanged();
	}

	/// <summary>
	/// Verschiebt das aktuell selektierte Element um eine Position nach oben.
	/// </summary>
	public override void MoveSelectedItemUp()
	{
		if (IsMoveUpDisabled)
			return;

		var item = genericListItems[SelectedItemIndex];

		// Swaps the item with its predecessor, and the selection then follows the moved item.
		genericListItems[SelectedItemIndex] = genericListItems[SelectedItemIndex - 1];
		genericListItems[SelectedItemIndex - 1] = item;

		SelectedItemIndex--;
		NotifyChanged();
	}

	/// <summary>
	/// Verschiebt das aktuell selektierte Element um eine Position nach unten.
	/// </summary>
	public override void MoveSelectedItemDown()
	{
		if (IsMoveDownDisabled)
			return;

		var item = genericListItems[SelectedItemIndex];

		// Swaps the item with its successor, and the selection then follows the moved item.
		genericListItems[SelectedItemIndex] = genericListItems[SelectedItemIndex + 1];
		genericListItems[SelectedItemIndex + 1] = item;

		SelectedItemIndex++;
		NotifyChanged();
	}

	/// <summary>
	/// Verschiebt das aktuell selektierte Element vor das Element am angegebenen Zielindex.
	/// </summary>
	public override void MoveSelectedItemTo(int targetIndex)
	{
		if (SelectedItemIndex < 0 || targetIndex < 0 || targetIndex >= genericListItems.Count || targetIndex == SelectedItemIndex)
			return;

		var item = genericListItems[SelectedItemIndex];

		// Because the removal shifts later items left, the item ends up at targetIndex in the
		// final list: with A B C D, moving A (index 0) to 2 gives B C A D.
		genericListItems.RemoveAt(SelectedItemIndex);
		genericListItems.Insert(targetIndex, item);

		SelectedItemIndex = targetIndex;
		NotifyChanged();
	}

	private Task OnLocalFieldChanged()
	{
		// InvokeAsync runs the re-render on the renderer's context, even when a field change
		// arrives from elsewhere.
		return InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// Liefert den Text für den Button des angegebenen Listenelements.
	/// </summary>
	/// <param name="index">Der nullbasierte Index des Listenelements.</param>
	/// <returns>Der HTML-bereinigte Inhalt des konfigurierten Headerelement-Feldes oder eine einfache Nummer als Fallback.</returns>
	public override string GetItemButtonText(int index)
	{
		if (getHeaderElementRawValue(index) is { } rawValue)
		{
			var plainText = ProducerHtmlHelper.ConvertHtmlToPlainText(ConvertHelper.ToString(rawValue));

			// A value that is an image object ID is not shown as text; such values and empty ones
			// fall back to the 1-based number, so index 0 shows "1".
			if (!string.IsNullOrWhiteSpace(plainText) && !plainText.StartsWith("oid://image/", StringComparison.OrdinalIgnoreCase))
				return plainText;
		}

		return $"{index + 1}";
	}

	/// <summary>
	/// Liefert den Button-Inhalt für den angegebenen Listenelement-Button.
	/// </summary>
	/// <param name="index">Der nullbasierte Index des Listenelements.</param>
	/// <returns>Eine Miniatur, wenn ein Bild verfügbar ist, sonst den Standardinhalt oder eine lesbare Zahl als Fallback.</returns>
	public override RenderFragment GetItemButtonContent(int index)
	{
		var imageUrl = getHeaderElementImageUrl(index);

		// Without a usable image, real text uses the base rendering, while empty or image-ID
		// values get a numbered tile.
		if (string.IsNullOrWhiteSpace(imageUrl))
		{
			var rawValue = ConvertHelper.ToString(getHeaderElementRawValue(index));

			if (!string.IsNullOrWhiteSpace(rawValue) && !rawValue.StartsWith("oid://image/", StringComparison.OrdinalIgnoreCase))
				return base.GetItemButtonContent(index);

			return builder =>
			{
				builder.OpenElement(0, "span");
				builder.AddAttribute(1, "class", "zp-dedicated-item-tile zp-dedicated-item-number-tile");
				builder.AddContent(2, GetItemButtonText(index));
				builder.CloseElement();
			};
		}

		// Thumbnail tile with the button text as alt text; dragging is disabled on the image
		// itself.
		return builder =>
		{
			builder.OpenElement(0, "img");
			builder.AddAttribute(1, "class", "zp-dedicated-item-tile zp-dedicated-item-thumbnail");
			builder.AddAttribute(2, "src", imageUrl);
			builder.AddAttribute(3, "alt", GetItemButtonText(index));
			builder.AddAttribute(4, "draggable", false);
			builder.CloseElement();
		};
	}

	private void writeGenericListExcerpt(WebArticle article)
	{
		// The target field comes from the GenericList editor-type attribute, and without one no
		// summary is written.
		var formatStringFieldName = ArticleEditorTypeDetailsAttribute.Get(ArticleEditorType.GenericList).FormatStringFieldName;

		if (string.IsNullOrWhiteSpace(formatStringFieldName))
			return;

		// Example: 3 items produce "3 Listenelemente".
		article.Values[formatStringFieldName] = genericListItems.Count switch
		{
			<= 0 => "Keine Listenelemente",
			1 => "Ein Listenelement",
			_ => $"{genericListItems.Count} Listenelemente",
		};
	}

	private GenericListItem CreateGenericListItem(StringObjectDictionary localValues)
	{
		// The provider gets the same dictionary instance as the item, so edits made through the
		// dialog parts show up in LocalValues, which Save writes back. IsNew is true when there is
		// no article.
		return new GenericListItem(
			localValues,
			new LocalDynamicDialogPartProvider
			{
				ArticleStyle = genericListSubStyle,
				Article = Article,
				IsNew = Article?.IsEmpty ?? true,
				Values = localValues,
			});
	}

	private object? getHeaderElementRawValue(int index)
	{
		var fieldName = genericListConfiguration?.HeaderElementContentFieldName;

		// Null if no header field is configured, the index is out of range or the item lacks the
		// key.
		return string.IsNullOrWhiteSpace(fieldName) || index < 0 || index >= genericListItems.Count || !genericListItems[index].LocalValues.TryGetValue(fieldName, out var value)
			? null
			: value;
	}

	private string? getHeaderElementImageUrl(int index)
	{
		var imageOid = getHeaderElementImageOid(index);

		if (string.IsNullOrWhiteSpace(imageOid))
			return null;

		var image = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(imageOid);
		// Only the normal file version is used, and a path whose file no longer exists on disk
		// gives no thumbnail.
		var filePath = image?.GetFilePath(ImageFileVersion1.Normal) ?? null;

		if (string.IsNullOrWhiteSpace(filePath))
			return null;

		var file = new System.IO.FileInfo(filePath);

		if (!file.Exists)
			return null;

		// Backslashes are turned into forward slashes so the URL works in the browser.
		var url = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(file)?.Replace('\\', '/') ?? null;

		return string.IsNullOrWhiteSpace(url)
			? null
			: $"{url}?v={file.LastWriteTimeUtc.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture)}";
	}

	private string? getHeaderElementImageOid(int index)
	{
		var rawValue = ConvertHelper.ToString(getHeaderElementRawValue(index));

		if (string.IsNullOrWhiteSpace(rawValue))
			return null;

		// Turns the raw header value into an object ID for a dynamic image asset; the lookup below
		// confirms that the asset exists.
		var imageOid = NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.IntelligentBuildObjectIDString(rawValue, ObjectType.DynamicImageAsset);

		if (string.IsNullOrWhiteSpace(imageOid))
			return null;

		var image = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(imageOid);

		if (image is null)
			return null;

		var fieldName = genericListConfiguration?.HeaderElementContentFieldName;

		// Side effect during rendering: the stored value is replaced by the normalized object ID
		// when it differs, and Save later persists that ID.
		if (!string.IsNullOrWhiteSpace(fieldName) && index >= 0 && index < genericListItems.Count && !string.Equals(rawValue, imageOid, StringComparison.Ordinal))
			genericListItems[index].LocalValues[fieldName] = imageOid;

		return imageOid;
	}

	/// <summary>
	/// Links one item's values to the provider its dialog parts use.
	/// </summary>
	private sealed class GenericListItem(StringObjectDictionary localValues, LocalDynamicDialogPartProvider provider)
	{
		public StringObjectDictionary LocalValues { get; } = localValues;

		public LocalDynamicDialogPartProvider Provider { get; } = provider;
	}

	/// <summary>
	/// Gives the dynamic dialog parts the sub-style, the article, the new-article flag and the
	/// values of a single item.
	/// </summary>
	private sealed class LocalDynamicDialogPartProvider : NorvoFen.RuntimeBusinessLogic.Webbing.Misc.IDynamicDialogPartProvider
	{
		public IArticleStyleLike? ArticleStyle { get; init; }

		public bool IsNew { get; init; }

		public WebArticle? Article { get; init; }

		public StringObjectDictionary Values { get; init; } = new();
	}
}
