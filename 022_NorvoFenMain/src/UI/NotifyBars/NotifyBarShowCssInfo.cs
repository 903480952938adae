/*
 * Pair of CSS class strings applied to a notification bar and its icon.
 */
namespace NorvoFen.Main.UI.NotifyBars;

public sealed class NotifyBarShowCssInfo
{
	public string BarCssClass { get; set; }

	public string IconCssClass { get; set; }
}
