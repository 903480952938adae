/*
 * Holds one check finding: its message type, its text and an action offered to fix it.
 */
namespace NorvoFen.Main.Pages.UI.SeoCheck.Models
{
	public sealed class SeoCheckDetailsResultModel
	{
		public SeoCheckMessageType Type { get; init; }
		public string Message { get; init; }
		public SeoCheckFixItAction FixAction { get; init; }
	}
}
