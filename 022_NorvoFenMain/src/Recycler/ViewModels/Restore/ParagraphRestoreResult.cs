/*
 * A restore result for paragraphs. Its Goto reads and writes the base target typed as
 * WebParagraph.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Recycler.ViewModels.Restore;

public sealed class ParagraphRestoreResult : BaseRestoreResult
{
    public new WebParagraph? Goto
    {
        get => (WebParagraph?)base.Goto;
        set => base.Goto = value;
    }
}
