/*
 * Options for paragraph column deletion; confirmation and recycler both default to on.
 */
namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Delete
{
    internal sealed class ParagraphColumnDeleteInformation
    {
        public bool WantConfirm { get; set; } = true;

        public bool WantRecycler { get; set; } = true;
    }
}
