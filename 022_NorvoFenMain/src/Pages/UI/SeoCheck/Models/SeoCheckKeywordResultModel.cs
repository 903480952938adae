/*
 * Groups the check findings made for one keyword under that keyword.
 */
namespace NorvoFen.Main.Pages.UI.SeoCheck.Models
{
	public sealed class SeoCheckKeywordResultModel
	{
		public string Keyword { get; set; }
		public SeoCheckDetailsResultModel[] Results { get; set; }
	}
}
