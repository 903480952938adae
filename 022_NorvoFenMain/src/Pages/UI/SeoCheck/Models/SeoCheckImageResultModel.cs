/*
 * Pairs an image's source, as given and in absolute form, with its one check finding.
 */
namespace NorvoFen.Main.Pages.UI.SeoCheck.Models
{
	public sealed class SeoCheckImageResultModel
	{
		public string ImageSrc { get; set; }
		public string ImageAbsoluteSrc { get; set; }

		public SeoCheckDetailsResultModel Result { get; set; }
	}
}
