/*
 * Pairs display text with a tag; ToString returns Text, never null.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs
{
	public class TextTabElement
	{
		public string Text { get; set; }
		public object Tag { get; set; }
		public override string ToString()
		{
			return this.Text ?? string.Empty;
		}
	}
}
