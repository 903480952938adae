/*
 * Wraps the UrlEnterResult the modal returns; a new empty one by default.
 */
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal;

public sealed class SelectInsertUrlHyperLinkComponentResult
{
	public UrlEnterResult Result { get; set; } = new();
}
