/*
 * Deletes the given paragraphs through ParagraphDeleteController, passing the optional delete
 * information through unchanged. Empty input is skipped.
 */
using System.Collections.Generic;
using System.Linq;

using JetBrains.Annotations;

using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Delete;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Paragraph;

internal sealed class AreaListDeleteParagraphController {
    public AreaListDeleteParagraphController([NotNull] AreaArticleListUserControl owner) {
    }

    /// <summary>
    /// The sequence is enumerated once with ToArray. An empty result returns early, so no
    /// controller is created. When info is omitted, null is passed on.
    /// </summary>
    public void DeleteParagraphs([NotNull] IEnumerable<WebParagraph> paragraphs, ParagraphDeleteInformation? info = null) {
        WebParagraph[] paragraphArray = paragraphs.ToArray();
        if (!paragraphArray.Any()) {
            return;
        }

        ParagraphDeleteController controller = new();
        controller.DeleteParagraphs(paragraphArray, info);
    }
}
