/*
 * Compares the page ID of the container, else the paragraph, else the column, with the context
 * page. Two null IDs count as equal.
 */
namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Paste
{
    internal static class ParagraphAddInformationExtensions
    {
        public static bool IsOnSamePage(this ParagraphAddInformation information)
        {
            var containerPageID = information.Container?.Page?.ID ?? information.Paragraph?.Page?.ID ?? information.Column?.Page?.ID;
            var contextPageID = information.Page?.ID;
            return containerPageID == contextPageID;
        }
    }
}
