/*
 * Wraps one page-content entity as a column-view tree row. Order position and symlink state are
 * forwarded to the entity when it implements the matching interface, with neutral defaults
 * otherwise. Display data comes from the first child article: a one-line and a multi-line excerpt,
 * a visibility flag, and an image data URL that is built on first read and then cached.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using ZetaAsync;
using NorvoFen.Main.Pages.UI.InsertNewPage;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.SpecialCustomAttributes;

namespace NorvoFen.Main.PageContent.UI.ColumnView.Content;

public sealed class OneColumnSingleTreeItem : IOrderPosition
{
	public string ComplexParentId { get; set; } = string.Empty;

	/// <summary>
	/// Combines entity type name and Id, e.g. "WebArticle - 42"; with a null Entity the prefix is
	/// empty, giving " - 42".
	/// </summary>
	public string ComplexId => $"{Entity?.GetType().Name} - {this.Id}";

	public long Id { get; set; }

	public string Name { get; set; }

	public WebEntityBase Entity { get; set; }

	private IOrderPosition OrderPositionEntity => this.Entity as IOrderPosition;

	public void StoreOrderPosition(OrderPositionStoreInformation storeInformation)
	{
		this.OrderPositionEntity?.StoreOrderPosition(storeInformation);
	}

	public int OrderPosition
	{
		// Entities without IOrderPosition read as 0, and the setter below drops the value for
		// them.
		get => this.OrderPositionEntity?.OrderPosition ?? 0;
		set
		{
			var ope = this.OrderPositionEntity;

			if (ope == null)
				return;

			ope.OrderPosition = value;
		}
	}

	public ISymlinkableEntity SymlinkableEntity => this.Entity as ISymlinkableEntity;

	public bool IsSymlink => this.SymlinkableEntity?.IsSymlink ?? false;

	public bool IsTarget => this.SymlinkableEntity?.IsTarget ?? false;

	public bool IsImplicitSymlink => this.SymlinkableEntity?.IsImplicitSymlink() ?? false;

	/// <summary>
	/// Checks in priority order: an explicit symlink wins over being a target, which wins over an
	/// implicit symlink; none yields an empty string.
	/// </summary>
	public string SymlinkToolTip =>
		this.IsSymlink ? "Artikel ist eine Verknüpfung"
		: this.IsTarget ? "Artikel ist ein Verknüpfungs-Ziel"
		: this.IsImplicitSymlink ? "Artikel ist eine implizite Verknüpfung"
		: string.Empty;

	public AreaNodeType NodeType { get; set; }

	/// <summary>
	/// Das würde dann immer einen Artikel laden, auch wenn keiner erwartet wird
	/// </summary>
	[WebSkipMember]
	public WebArticle FirstChildArticle { get; set; }

	public string ChildExcerpt => makeExcerptSingleLine(this.FirstChildArticle);

	public bool ArticleHasRss { get; set; }

	public string ArticleExcerpt => makeExcerptMultiLine(this.FirstChildArticle);

	public bool ArticleIsVisible => WebArticleManager.IsItemActive(this.FirstChildArticle);

	public string ArticleValidFromToFormatted { get; set; }

	public string ArticleFooterInfos { get; set; }

	/// <summary>
	/// Base64
	/// </summary>
	private string _articleImageUrl;

	private bool _didReadImage;

	public string ArticleBitmapImageBase64 { get; set; }

	public string ArticleSvgImageBase64 { get; set; }

	public string ArticleImageUrl
	{
		get
		{
			// Notwendig, damit es nicht in wiederholten Schleifen bei Neurendern kommt (imageBlob wird mehrfach geprüft)
			if (_didReadImage)
				return this._articleImageUrl;

			// The flag is set before the result is known, so a null result is cached too, and
			// later changes to the base64 properties are not seen.
			_didReadImage = true;

			var str = this.ArticleBitmapImageBase64;

			// Bitmap data takes precedence over SVG; its MIME type is detected from the base64
			// content itself.
			if (!string.IsNullOrEmpty(str))
			{
				var base64 = this.ArticleBitmapImageBase64;
				var mime = ZpMainImageHelper.DetectMimeType(base64);
				this._articleImageUrl = $"data:{mime};base64,{base64}";
				return this._articleImageUrl;
			}

			str = this.ArticleSvgImageBase64;

			if (!string.IsNullOrEmpty(str))
			{
				var base64 = this.ArticleSvgImageBase64;
				this._articleImageUrl = $"data:image/svg+xml;base64,{base64}";
				return this._articleImageUrl;	
			}

			this._articleImageUrl = null;
			
			return this._articleImageUrl;
		}
	}

	private static string makeExcerptMultiLine(WebArticle article)
	{
		return article?.Excerpt;
	}

	private static string makeExcerptSingleLine(WebArticle article)
	{
		if (article == null)
			return null;

		// Fallback order: trimmed name, then the article ID if the excerpt is empty, else the
		// trimmed excerpt.
		if (!string.IsNullOrEmpty(article.Name))
			return article.Name.Trim();

		if (string.IsNullOrEmpty(article.Excerpt))
			return article.ID.ToString();

		return article.Excerpt.Trim();
	}
}
