/*
 * Puts the IDs of the selected paragraph columns on the producer clipboard as a copy and then
 * marks the command routing state dirty; an empty selection leaves the clipboard untouched.
 */
using System.Linq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Clipboard;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.Main.CommandRouting.Core;

namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Copy
{
    internal sealed class ParagraphColumnCopyController
    {
        private readonly IUpdateUI _owner;

        public ParagraphColumnCopyController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public void CopyParagraphColumns(WebParagraphColumn[] paragraphColumns)
        {
            if (paragraphColumns.Length != 0)
            {
                // The true flag marks the content as a copy; the cut controller passes false here.
                ProducerClipboard.PutParagraphColumnsOnClipboard(paragraphColumns.Select(s => s.ID).ToIntCollection(), true, null);
                UICommandRoutingEngine.Current.NotifyStateDirty();
            }
        }
    }
}
