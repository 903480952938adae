/*
 * Holds one editable row of per-language GARAN data: a numeric mode, two file ids, a terms URL, a
 * language code and alternative text, all nullable except Mode.
 */
using NorvoFen.RuntimeBusinessLogic.Database.UserInterface;

namespace NorvoFen.Main.Shop.UI.Common;

internal sealed record ShopLocalizedGaranEditRow
{
	public int Mode { get; set; }
	public string? LabelFileOid { get; set; }
	public string? TermsFileOid { get; set; }
	public string? TermsUrl { get; set; }
	public string? LanguageCode { get; set; }
	public string? AlternativeText { get; set; }
}
