/*
 * Holds the modal's editable state: one value per link kind, the ShowMore toggle and the
 * UrlEnterInformation options.
 */
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal;

public sealed class SelectInsertUrlHyperLinkComponentModel
{
	public bool ShowMore { get; set; } = false;

	/// <summary>
	/// True when any extra setting exists: no-follow, link target, extra HTML attributes, or page
	/// selection together with article selection or a query string.
	/// </summary>
	public bool CanExpandCollapse => Infos.CanEnterNoFollow || Infos.CanEnterLinkTarget || Infos.CanEnterMoreHtmlAttributes || (Infos.CanSelectPages && (Infos.CanSelectArticles || Infos.CanEnterAdditionalQueryString));

	public string? ExternUrl { get; set; } = null;

	public int? InternPageId { get; set; } = null;

	public int? InternArticleId { get; set; } = null;

	public string? InternQueryStringParameter { get; set; } = null;

	public string? FileAssetOid { get; set; } = null;

	public string? ImageAssetOid { get; set; } = null;

	public UrlEnterInformation Infos { get; set; } = new();
}
