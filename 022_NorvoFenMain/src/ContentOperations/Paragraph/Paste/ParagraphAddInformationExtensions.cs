/*
 * Compares the page ID of container, else paragraph, else column, with the target page ID; two
 * nulls count as equal.
 */
namespace NorvoFen.Main.ContentOperations.Paragraph.Paste {
	internal static class ParagraphAddInformationExtensions {
		public static bool IsOnSamePage(this ParagraphAddInformation information)
			=> (information.Container?.Page ?? information.Paragraph?.Page ?? information.Column?.Page)?.ID == information.Page?.ID;
	}
}
