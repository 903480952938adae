/*
 * Copies paragraph columns chosen in the area list through ParagraphColumnCopyController, which is
 * given the owning control, with a wait cursor shown while the call runs.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using JetBrains.Annotations;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Copy;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.ParagraphColumn;

internal sealed class AreaListCopyParagraphColumnController {
    private readonly AreaArticleListUserControl _owner;

    public AreaListCopyParagraphColumnController([NotNull] AreaArticleListUserControl owner) {
        _owner = owner;
    }

    /// <summary>
    /// The sequence is turned into an array with ToArray before it is passed on. The value returned
    /// by CopyParagraphColumns is discarded, and the cursor is disposed when this method returns.
    /// </summary>
    public void CopyParagraphColumns([NotNull] IEnumerable<WebParagraphColumn> columns) {
        using WaitCursor waitCursor = new(_owner);
        ParagraphColumnCopyController copyParagraphController = new(_owner);
        _ = copyParagraphController.CopyParagraphColumns(columns.ToArray());
    }
}
