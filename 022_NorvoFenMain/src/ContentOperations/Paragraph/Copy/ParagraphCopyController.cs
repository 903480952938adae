/*
 * Sends the IDs of a non-empty paragraph selection to the producer clipboard, passing true as the
 * second argument, and then marks the command routing state dirty.
 */
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;


namespace NorvoFen.Main.ContentOperations.Paragraph.Copy
{
    internal sealed class ParagraphCopyController
    {
        public ParagraphCopyController()
        {
        }

        public void CopyParagraphs(WebParagraph[] paragraphs)
        {
            // An empty array does nothing: the clipboard is not touched and the routing engine is
            // not notified.
            if (paragraphs.Length > 0)
            {
                ProducerClipboard.PutParagraphsOnClipboard(paragraphs.Select(s => s.ID).ToIntCollection(), true, null);
                UICommandRoutingEngine.Current.NotifyStateDirty();
            }
        }
    }
}
