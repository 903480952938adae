/*
 * Area node kinds with fixed values 0 to 4, each carrying a German display text in its Description
 * attribute.
 */
using System.ComponentModel;

namespace NorvoFen.Main.Main.RightAreaSection.Combined
{
	public enum AreaNodeType : int
	{
		[Description("Kein")]
		None = 0,

		[Description("Container")]
		Container = 1,

		[Description("Absatz")]
		Paragraph = 2,

		[Description("Spalte")]
		Column = 3,

		[Description("Artikel")]
		Article = 4
	}
}
