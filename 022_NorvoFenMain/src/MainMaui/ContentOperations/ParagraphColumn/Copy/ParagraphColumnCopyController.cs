/*
 * Puts the IDs of the given paragraph columns on the application clipboard, then marks the command
 * routing state dirty. An empty array does nothing.
 */
using System.Linq;
using JetBrains.Annotations;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Copy;

internal sealed class ParagraphColumnCopyController
{
    private readonly IUpdateUI _owner;

    public ParagraphColumnCopyController(IUpdateUI owner)
    {
        _owner = owner;
    }

    public void CopyParagraphColumns([NotNull] WebParagraphColumn[] paragraphColumns)
    {
        if (paragraphColumns.Length > 0)
        {
            // Unlike the cut path, this call passes true as the second argument.
            ProducerClipboard.PutParagraphColumnsOnClipboard(paragraphColumns.Select(s => s.ID).ToIntCollection(), true);
            UICommandRoutingEngine.Current.NotifyStateDirty();
        }
    }
}
