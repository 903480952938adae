/*
 * Carries the outcome of a paragraph column deletion back to the caller.
 */
namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Delete
{
    internal sealed class ParagraphColumnDeleteResultInformation
    {
        public ParagraphColumnDeleteResult DeleteResult
        {
            get;
            set;
        }
    }
}
