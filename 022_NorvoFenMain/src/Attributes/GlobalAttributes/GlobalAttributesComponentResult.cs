/*
 * Returned from the global attributes modal: the page the user asked to open.
 */
namespace NorvoFen.Main.Attributes.GlobalAttributes
{
	public sealed class GlobalAttributesComponentResult
	{
		public int WantGotoPageId { get; set; }
	}
}
