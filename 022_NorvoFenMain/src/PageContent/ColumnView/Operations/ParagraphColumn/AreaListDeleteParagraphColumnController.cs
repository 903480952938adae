/*
 * Deletes the given paragraph columns through ParagraphColumnDeleteController, passing the
 * optional delete information through unchanged. Empty input is skipped.
 */
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Delete;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.ParagraphColumn;

internal sealed class AreaListDeleteParagraphColumnController {
    /// <summary>
    /// The sequence is enumerated once with ToArray. An empty result returns early without creating
    /// a controller. When info is omitted, null is passed on.
    /// </summary>
    public void DeleteParagraphColumns([NotNull] IEnumerable<WebParagraphColumn> paragraphColumns, ParagraphColumnDeleteInformation? info = null) {
        WebParagraphColumn[] paragraphColumnArray = paragraphColumns.ToArray();
        if (!paragraphColumnArray.Any()) {
            return;
        }

        ParagraphColumnDeleteController controller = new();
        controller.DeleteParagraphColumns(paragraphColumnArray, info);
    }
}
