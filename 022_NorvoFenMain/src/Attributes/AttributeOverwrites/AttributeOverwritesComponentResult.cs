/*
 * Returned from the attribute overwrites modal: the page the user asked to open.
 */
namespace NorvoFen.Main.Attributes.AttributeOverwrites
{
	public sealed class AttributeOverwritesComponentResult
	{
		public int WantGotoPageId { get; set; }
	}
}
