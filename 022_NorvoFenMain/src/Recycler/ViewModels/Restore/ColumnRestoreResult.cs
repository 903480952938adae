/*
 * A restore result for paragraph columns, where Goto hides the base property and casts the stored
 * object to WebParagraphColumn.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Recycler.ViewModels.Restore;

public sealed class ColumnRestoreResult : BaseRestoreResult
{
    public new WebParagraphColumn? Goto
    {
        get => (WebParagraphColumn?)base.Goto;
        set => base.Goto = value;
    }
}
