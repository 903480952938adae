using System.Linq;
using System.Windows.Forms;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Copy
    {
    /// <summary>
    /// Kopiert Absatzspalten in die Zwischenablage.
    /// </summary>
    internal sealed class ParagraphColumnCopyController
        {
        public ParagraphColumnCopyController(NorvoFen.ExtendedControls.Core.General.UIUpdating.IUpdateUI owner)
          {
          }
        
        /// <summary>
        /// Kopiert die <c>paragraphColumns</c> in die Zwischenablage (diese kann der Einfüge-Controller auf der Zielseite dann einfügen).
        /// </summary>
        /// <param name="paragraphColumns"></param>
        public void CopyParagraphColumns(WebParagraphColumn[] paragraphColumns)
          {
          // An empty array leaves the clipboard as it was.
          if (paragraphColumns.Length > 0)
            {
            // The true argument marks the entry as a copy, so pasting clones the columns and the
            // clipboard keeps them.
            ProducerClipboard.PutParagraphColumnsOnClipboard(paragraphColumns.Select(s => s.ID).ToIntCollection(), true);
            UICommandRoutingEngine.Current.NotifyStateDirty();
            }
          }
        }
    }
