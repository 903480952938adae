/*
 * One grid row: an attribute's id, name and optional value, plus the id, name and hierarchy of its
 * page.
 */
namespace NorvoFen.Main.Attributes.AttributeOverwrites
{
	public sealed class AttributeOverwriteViewModel
	{
		public int AttributeId { get; set; }

		public string AttributeName { get; set; } = null!;

		public string? AttributeValue { get; set; }

		public int PageId { get; set; }

		public string PageName { get; set; } = null!;

		public string PageHierarchy { get; set; } = null!;
	}
}
