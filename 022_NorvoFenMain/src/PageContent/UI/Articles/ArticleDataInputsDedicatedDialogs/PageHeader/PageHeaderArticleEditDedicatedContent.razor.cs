/*
 * Edits the slides of a page-header article in a dedicated dialog. Load reads flat, 1-based
 * numbered keys such as "header-title-1" from Article.Values into an in-memory list of items. The
 * UI edits the item at SelectedItemIndex through wrapper properties that call NotifyChanged. Save
 * clears the old numbered keys, writes the list back and then writes a one-line excerpt.
 * Slider-wide settings (duration, effect and autoplay) are read and written straight against
 * Article.Values, with ArticleStyle passed as the fallback source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;
using NorvoFen.RuntimeBase.Html;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using Size = System.Drawing.Size;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.PageHeader;

public sealed partial class PageHeaderArticleEditDedicatedContent : ArticleEditDedicatedContentComponentBase
{
	/// <summary>
	/// Holds one slide's values in memory between Load and Save. Each property maps to one numbered
	/// key in Article.Values.
	/// </summary>
	private sealed class PageHeaderItem
	{
		public string Title { get; set; }
		public string TitleAlign { get; set; }
		public string TitleLevel { get; set; }
		public string TitleColor { get; set; }
		public string Description { get; set; }
		public string ImageOid { get; set; }
		public string ImageClickUrl { get; set; }
		public string ImageClickTarget { get; set; }
		public bool ImageClickNoFollow { get; set; }
	}

	/// <summary>
	/// One entry of the effect dropdown: the display name and the value stored under "effect".
	/// </summary>
	private sealed record PageHeaderOption(string Name, string Value);

	private readonly List<PageHeaderItem>      pageHeaderItems         = new();
	private readonly List<PageHeaderOption>    pageHeaderEffectOptions = new();
	private readonly UrlEnterInformation       pageHeaderUrlEnterInformation = new() { HasNoLinkButton = true };
	/// <summary>
	/// The random Guid suffix gives each component instance its own element id, so two editors
	/// rendered together never produce the same id.
	/// </summary>
	private readonly string                    effectSelectId          = $"zp-page-header-effect-{Guid.NewGuid():N}";

	public override string EditorLabel  => "Header-Elemente";
	public override string AddButtonText => "Header hinzufügen";
	public override int    CurrentItemCount => pageHeaderItems.Count;

	private string Language2 => Article?.Page?.ProjectFolder?.Language2;

	private string PageHeaderEditorCss =>
		"zp-page-header-dedicated-editor gap-3 h-100" + (ShowMore ? " zp-page-header-dedicated-editor--more" : string.Empty);

	/// <summary>
	/// Yields null when the index is out of range, for example -1. Every selected-slide wrapper
	/// below checks for this null and then does nothing.
	/// </summary>
	private PageHeaderItem SelectedPageHeader =>
		SelectedItemIndex < 0 || SelectedItemIndex >= pageHeaderItems.Count ? null : pageHeaderItems[SelectedItemIndex];

	private HeadlineInformation SelectedPageHeaderHeadline
	{
		// A new HeadlineInformation is built on each read, so changing the returned object does
		// not reach the item. Changes only stick when the whole value is assigned back through the
		// setter.
		get => SelectedPageHeader == null ? null : new HeadlineInformation
		{
			Text  = SelectedPageHeader.Title,
			Align = SelectedPageHeader.TitleAlign,
			Level = SelectedPageHeader.TitleLevel,
			Color = SelectedPageHeader.TitleColor
		};
		set
		{
			if (SelectedPageHeader == null) return;
			// A null value clears all four title fields at once.
			SelectedPageHeader.Title      = value?.Text;
			SelectedPageHeader.TitleAlign = value?.Align;
			SelectedPageHeader.TitleLevel = value?.Level;
			SelectedPageHeader.TitleColor = value?.Color;

			NotifyChanged();
		}
	}

	private string SelectedPageHeaderDescription
	{
		get => SelectedPageHeader?.Description;
		set
		{
			if (SelectedPageHeader == null) return;
			SelectedPageHeader.Description = value;
			NotifyChanged();
		}
	}

	private string SelectedPageHeaderImageObjectId
	{
		get => SelectedPageHeader?.ImageOid;
		set
		{
			if (SelectedPageHeader == null) return;
			// The value is normalized before the comparison. If the input normalizes to the stored
			// ID, no change notification is raised.
			var normalized = WebHelper.IntelligentBuildObjectIDString(value, ObjectType.Image);
			if (SelectedPageHeader.ImageOid == normalized) return;
			SelectedPageHeader.ImageOid = normalized;
			NotifyChanged();
		}
	}

	private UrlEnterResult SelectedPageHeaderClickUrl
	{
		get => SelectedPageHeader == null ? null : new UrlEnterResult
		{
			Url      = SelectedPageHeader.ImageClickUrl,
			Target   = SelectedPageHeader.ImageClickTarget,
			NoFollow = SelectedPageHeader.ImageClickNoFollow
		};
		// Like the other selected-slide setters, this one calls NotifyChanged.
		set
		{
			if (SelectedPageHeader != null)
			{
				SelectedPageHeader.ImageClickUrl    = value?.Url;
				SelectedPageHeader.ImageClickTarget = value?.Target;
				// A null result, or a NoFollow that is not true, stores false.
				SelectedPageHeader.ImageClickNoFollow = value?.NoFollow == true;
				NotifyChanged();
			}
		}
	}

	private int PageHeaderDurationSeconds
	{
		// The duration is stored in milliseconds and shown in whole seconds, with a floor of 1.
		// For example, 4500 shows as 4, and a missing or zero value shows as 1. The setter maps 0
		// to 1000. Unlike the slide setters, these slider-wide setters do not call NotifyChanged.
		get => Math.Max(1, ConvertHelper.ToInt32(Article?.Values.GetValueOrDefault("duration", ArticleStyle)) / 1000);
		set
		{
			if (Article != null)
				Article.Values["duration"] = Math.Max(1, value) * 1000;
		}
	}

	private string PageHeaderEffect
	{
		get => ConvertHelper.ToString(Article?.Values.GetValueOrDefault("effect", ArticleStyle));
		set
		{
			if (Article != null)
				Article.Values["effect"] = value;
		}
	}

	private bool PageHeaderAutoPlay
	{
		get => ConvertHelper.ToBoolean(Article?.Values.GetValueOrDefault("autoplay", ArticleStyle));
		set
		{
			if (Article != null)
				Article.Values["autoplay"] = value;
		}
	}

	private Size PageHeaderImportImageSize => GetPageHeaderImportImageSize();

	/// <summary>
	/// Rebuilds the list from the stored keys and refills the effect options from the current
	/// style.
	/// </summary>
	public override void Load()
	{
		pageHeaderItems.Clear();
		fillPageHeaderEffectOptions();

		var count = ConvertHelper.ToInt32(Article?.Values.GetValue("header-count", null));
		// A missing or non-positive "header-count" still yields one empty slide, so the editor
		// always opens with at least one item.
		if (count <= 0)
			count = 1;

		for (var index = 1; index <= count; index++)
		{
			pageHeaderItems.Add(new PageHeaderItem
			{
				Title           = ConvertHelper.ToString(Article?.Values.GetValue($"header-title-{index}", null)),
				TitleAlign      = ConvertHelper.ToString(Article?.Values.GetValue($"header-title-align-{index}", null)),
				TitleLevel      = ConvertHelper.ToString(Article?.Values.GetValue($"header-title-level-{index}", null)),
				TitleColor      = ConvertHelper.ToString(Article?.Values.GetValue($"header-title-color-{index}", null)),
				Description     = ConvertHelper.ToString(Article?.Values.GetValue($"header-description-{index}", null)),
				ImageOid        = ConvertHelper.ToString(Article?.Values.GetValue($"header-image-{index}", null)),
				ImageClickUrl   = ConvertHelper.ToString(Article?.Values.GetValue($"header-image-clickurl-{index}", null)),
				ImageClickTarget    = ConvertHelper.ToString(Article?.Values.GetValue($"header-image-clickurl-{index}_target", null)),
				ImageClickNoFollow  = ConvertHelper.ToBoolean(Article?.Values.GetValue($"header-image-clickurl-{index}_nofollow", null))
			});
		}

		// The selection is reset to the first slide because indexes from the previous list no
		// longer apply.
		SelectedItemIndex = 0;
		NotifyChanged();
	}

	/// <summary>
	/// Writes the in-memory list back as numbered keys. Without an article this does nothing.
	/// </summary>
	public override void Save()
	{
		var article = Article;
		if (article == null)
			return;

		// An empty list is saved as one blank slide. This keeps "header-count" at 1 or more,
		// matching what Load produces.
		if (pageHeaderItems.Count <= 0)
		{
			pageHeaderItems.Add(new PageHeaderItem());
			SelectedItemIndex = 0;
		}

		// Old keys are nulled first, so slides that no longer exist do not survive. For example,
		// going from 5 slides to 3 leaves no stale values under indexes 4 and 5.
		clearExistingPageHeaderValues(article);

		article.Values["header-count"] = pageHeaderItems.Count;
		for (var index = 0; index < pageHeaderItems.Count; index++)
		{
			var oneBased = index + 1;
			var item = pageHeaderItems[index];
			article.Values[$"header-title-{oneBased}"]         = item.Title;
			article.Values[$"header-title-align-{oneBased}"]   = item.TitleAlign;
			article.Values[$"header-title-level-{oneBased}"]   = item.TitleLevel;
			article.Values[$"header-title-color-{oneBased}"]   = item.TitleColor;
			article.Values[$"header-description-{oneBased}"]     = item.Description;
			// The image ID is normalized again at save time, because values loaded from storage
			// never passed through the property setter.
			article.Values[$"header-image-{oneBased}"]            = WebHelper.IntelligentBuildObjectIDString(item.ImageOid, ObjectType.Image);
			article.Values[$"header-image-clickurl-{oneBased}"]   = item.ImageClickUrl;
			article.Values[$"header-image-clickurl-{oneBased}_target"]  = item.ImageClickTarget;
			article.Values[$"header-image-clickurl-{oneBased}_nofollow"] = item.ImageClickNoFollow;
		}

		writePageHeaderExcerpt(article);
	}

	public override void AddItem()
	{
		pageHeaderItems.Add(new PageHeaderItem());
		// The new slide is selected so the user can edit it right away.
		SelectedItemIndex = pageHeaderItems.Count - 1;
		NotifyChanged();
	}

	public override void DeleteSelectedItem()
	{
		if (IsDeleteDisabled)
			return;

		pageHeaderItems.RemoveAt(SelectedItemIndex);
		// Selection stays on the same position, or moves to the new last item. Deleting index 2 of
		// 3 gives Min(2, 1) = 1, while deleting index 1 of 3 leaves index 1 pointing at the next
		// slide.
		SelectedItemIndex = Math.Min(SelectedItemIndex, pageHeaderItems.Count - 1);
		NotifyChanged();
	}

	public override void MoveSelectedItemUp()
	{
		if (IsMoveUpDisabled)
			return;

		(pageHeaderItems[SelectedItemIndex - 1], pageHeaderItems[SelectedItemIndex]) = (pageHeaderItems[SelectedItemIndex], pageHeaderItems[SelectedItemIndex - 1]);
		// The selection follows the moved slide.
		SelectedItemIndex--;
		NotifyChanged();
	}

	public override void MoveSelectedItemDown()
	{
		if (IsMoveDownDisabled)
			return;

		(pageHeaderItems[SelectedItemIndex + 1], pageHeaderItems[SelectedItemIndex]) = (pageHeaderItems[SelectedItemIndex], pageHeaderItems[SelectedItemIndex + 1]);
		// The selection follows the moved slide.
		SelectedItemIndex++;
		NotifyChanged();
	}

	/// <summary>
	/// Handles moves such as drag-and-drop by removing the item and inserting it at targetIndex, so
	/// targetIndex is its final position. For example, with A B C D, moving index 0 to 2 gives B C
	/// A.
	/// </summary>
	public override void MoveSelectedItemTo(int targetIndex)
	{
		if (SelectedItemIndex < 0 || targetIndex < 0 || targetIndex >= pageHeaderItems.Count || targetIndex == SelectedItemIndex)
			return;

		var item = pageHeaderItems[SelectedItemIndex];
		pageHeaderItems.RemoveAt(SelectedItemIndex);
		pageHeaderItems.Insert(targetIndex, item);
		SelectedItemIndex = targetIndex;
		NotifyChanged();
	}

	public override string GetItemButtonText(int index)
	{
		// The slide's title is used as the label when it is present. Otherwise the label falls
		// back to a 1-based number, such as "Header 2" for index 1.
		var item = pageHeaderItems[index];
		if (!string.IsNullOrWhiteSpace(item.Title))
			return item.Title;

		return $"Header {index + 1}";
	}

	public override RenderFragment GetItemButtonContent(int index)
	{
		// The tile shows a thumbnail when the slide's image resolves to a preview file, and
		// otherwise shows the 1-based slide number.
		string imageUrl = getHeaderImageUrl(index);
		if (string.IsNullOrWhiteSpace(imageUrl))
		{
			return builder =>
			{
				builder.OpenElement(0, "span");
				builder.AddAttribute(1, "class", "zp-dedicated-item-tile zp-dedicated-item-number-tile");
				builder.AddContent(2, $"{index + 1}");
				builder.CloseElement();
			};
		}

		return builder =>
		{
			builder.OpenElement(0, "img");
			builder.AddAttribute(1, "class", "zp-dedicated-item-tile zp-dedicated-item-thumbnail");
			builder.AddAttribute(2, "src", imageUrl);
			builder.AddAttribute(3, "alt", GetItemButtonText(index));
			// draggable is set to false so dragging the tile does not start the browser's native
			// image drag.
			builder.AddAttribute(4, "draggable", false);
			builder.CloseElement();
		};
	}

	private void fillPageHeaderEffectOptions()
	{
		pageHeaderEffectOptions.Clear();

		// A missing style or list gives no options. Entries with a blank value are skipped, and a
		// missing name falls back to the value.
		var effectDefaultValues = ArticleStyle?.GetDefaultList("_effect_values")
		                          ?? Array.Empty<Tuple<string, string>>();

		foreach (var option in effectDefaultValues)
		{
			if (string.IsNullOrWhiteSpace(option.Item2))
				continue;

			pageHeaderEffectOptions.Add(new PageHeaderOption(option.Item1 ?? option.Item2, option.Item2));
		}
	}

	/// <summary>
	/// Looks up the import size for header images. The lookup IDs come from style defaults, and
	/// blank IDs fall back to "header-image-width" and "header-image-height". With no web project
	/// the result is Size.Empty.
	/// </summary>
	private Size GetPageHeaderImportImageSize()
	{
		var project = Article?.WebProject;
		if (project == null)
			return Size.Empty;

		var widthLookupUniqueID  = ConvertHelper.ToString(ArticleStyle?.GetDefault("_widthLookupUniqueID"));
		var heightLookupUniqueID = ConvertHelper.ToString(ArticleStyle?.GetDefault("_heightLookupUniqueID"));
		if (string.IsNullOrWhiteSpace(widthLookupUniqueID))
			widthLookupUniqueID = "header-image-width";
		if (string.IsNullOrWhiteSpace(heightLookupUniqueID))
			heightLookupUniqueID = "header-image-height";

		return LayoutReadWriteImageHelper.LookupImageDimensions(project, widthLookupUniqueID, heightLookupUniqueID);
	}

	private string getHeaderImageUrl(int index)
	{
		if (index < 0 || index >= pageHeaderItems.Count)
			return null;

		var imageOid = pageHeaderItems[index].ImageOid;
		if (string.IsNullOrWhiteSpace(imageOid) || !imageOid.StartsWith("oid://image/", StringComparison.OrdinalIgnoreCase))
			return null;

		var imageAsset = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectIDLazy(imageOid);
		var imagePath = imageAsset?.GetFilePath(NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ImageFileVersion1.ResizedPreview);
		if (string.IsNullOrWhiteSpace(imagePath))
			return null;

		var imageFile = new System.IO.FileInfo(imagePath);
		if (!imageFile.Exists)
			return null;

		// Backslashes are turned into URL slashes. The "?v=" query carries the file's last-write
		// ticks, so the URL changes when the preview file is rewritten and the browser does not
		// reuse a stale cached image.
		var imageUrl = MainHost.Instance.PreviewWebServer.MakeGetFileUrl(imageFile)?.Replace('\\', '/');
		return string.IsNullOrWhiteSpace(imageUrl)
			? null
			: imageUrl + "?v=" + imageFile.LastWriteTimeUtc.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Nulls every stored slide value whatever its index. Replacing "{0}" with nothing turns each
	/// pattern into a plain prefix, for example "header-title-".
	/// </summary>
	private static void clearExistingPageHeaderValues(NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article)
	{
		string[] prefixes =
		{
			"header-title-{0}".Replace("{0}", string.Empty),
			"header-title-align-{0}".Replace("{0}", string.Empty),
			"header-title-level-{0}".Replace("{0}", string.Empty),
			"header-title-color-{0}".Replace("{0}", string.Empty),
			"header-description-{0}".Replace("{0}", string.Empty),
			"header-image-{0}".Replace("{0}", string.Empty),
			"header-image-clickurl-{0}".Replace("{0}", string.Empty),
			"header-image-clickurl-{0}_target".Replace("{0}", string.Empty),
			"header-image-clickurl-{0}_nofollow".Replace("{0}", string.Empty)
		};

		// The loop runs over a snapshot of the keys, so the assignments inside it do not change
		// the collection being enumerated.
		var keys = article.Values.Keys.ToArray();
		for (var index = 0; index < keys.Length; index++)
		{
			var key = keys[index];
			// Prefixes match case-insensitively. Because "header-title-" and "header-image-"
			// already cover the longer keys, some entries overlap, which only means a key matches
			// more than once. "header-count" matches none of them and is overwritten by Save.
			if (string.IsNullOrWhiteSpace(key) || !prefixes.Any(prefix => key.StartsWithNoCase(prefix)))
				continue;

			// Keys are set to null rather than removed.
			article.Values[key] = null;
		}
	}

	/// <summary>
	/// Writes a short summary into the field named by the PageHeader editor type. A blank field
	/// name writes nothing.
	/// </summary>
	private void writePageHeaderExcerpt(NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticle article)
	{
		var excerptFieldName = ArticleEditorTypeDetailsAttribute.Get(ArticleEditorType.PageHeader).FormatStringFieldName;
		if (string.IsNullOrWhiteSpace(excerptFieldName))
			return;

		// When called from Save the list already holds at least one item, because Save adds one
		// beforehand.
		if (pageHeaderItems.Count <= 0)
		{
			article.Values[excerptFieldName] = "Keine Header-Elemente";
			return;
		}

		var item = pageHeaderItems[0];
		// The summary is taken from the first slide's title, or else from the plain text of its
		// description. If both are blank, a count text is used, for example "3 Header-Elemente".
		var title = string.IsNullOrWhiteSpace(item.Title)
			? ProducerHtmlHelper.ConvertHtmlToPlainText(item.Description)
			: item.Title;

		article.Values[excerptFieldName] = string.IsNullOrWhiteSpace(title)
			? (pageHeaderItems.Count == 1 ? "Ein Header-Element" : $"{pageHeaderItems.Count} Header-Elemente")
			: title;
	}
}
