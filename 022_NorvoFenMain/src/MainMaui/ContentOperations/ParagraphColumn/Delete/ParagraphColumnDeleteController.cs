/*
 * Deletes paragraph columns after an optional confirmation and a symlink-target warning, and
 * reports the outcome through a small result object. When the recycler is wanted, each column's
 * deletion effect is computed first. The entity that will disappear (the column, its paragraph or
 * its container) is then announced to the recycler before the column is deleted. After each column
 * is removed, its paragraph goes through the empty-paragraph check.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using JetBrains.Annotations;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;

namespace NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Delete;

internal sealed class ParagraphColumnDeleteController
{
    /// <summary>
    /// The result depends on where the method stops. An empty array or a No answer returns
    /// WasCanceled, a declined symlink warning returns None, and a finished loop returns
    /// WasDeleted. A null info is replaced by defaults, which turn on both confirmation and the
    /// recycler.
    /// </summary>
    public ParagraphColumnDeleteResultInformation DeleteParagraphColumns(WebParagraphColumn[] paragraphColumns, [CanBeNull] ParagraphColumnDeleteInformation info = null)
    {
        if (info == null)
        {
            info = new ParagraphColumnDeleteInformation();
        }

        if (paragraphColumns.Any())
        {
            // When WantConfirm is false, the short-circuit skips the dialog. The texts are
            // singular when Length == 1 and plural otherwise, and the default button is No
            // (Button2).
            if (!info.WantConfirm || MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
                {
                    Owner = MainHost.GetIntelligentActiveForm(),
                    Text = paragraphColumns.Length == 1 ? "Möchten Sie die Spalte wirklich löschen?" : "Möchten Sie die Spalten wirklich löschen?",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2,
                }
                .SetButtonText(DialogResult.Yes, paragraphColumns.Length == 1 ? "Spalte löschen" : "Spalten löschen")
                .SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes)
            {
                // The symlink-target check is handed to the warner as a delegate along with the
                // column count; it is not run here.
                var targetResult = SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget(MainHost.GetIntelligentActiveForm(), paragraphColumns.Length,
                                                                                     () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(paragraphColumns)
                );

                if (targetResult == SymlinkDeleteWarnResult.OK)
                {
                    paragraphColumns.ForEach(col =>
                        {
                            // The paragraph and container are captured before col.Delete() and are
                            // still used after it. Container is null when paragraph is null.
                            WebParagraph paragraph = col.Paragraph;
                            WebContainer container = paragraph?.Container;

                            if (info.WantRecycler)
                            {
                                // The effect is computed before deletion. For example, if removing
                                // this column would also remove its paragraph, the paragraph is
                                // notified with true and the column with false.
                                var futureDeletionResult = ParagraphColumnDeletionController.CalcResultOnFutureDeletion(col);

                                switch (futureDeletionResult.What)
                                {
                                    case ParagraphColumnDeletionEffect.DeleteTheColumn:
                                        new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, true);
                                        break;

                                    case ParagraphColumnDeletionEffect.DeleteTheParagraph:
                                        new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(paragraph, true);
                                        new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, false);
                                        break;

                                    case ParagraphColumnDeletionEffect.DeleteTheContainer:
                                        new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(container, true);
                                        new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, false);
                                        break;

                                    default:
                                        // An unknown effect throws inside ForEach, and any columns
                                        // earlier in the array stay deleted.
                                        throw new ArgumentOutOfRangeException(nameof(futureDeletionResult.What), futureDeletionResult.What, String.Empty);
                                }
                            }

                            col.Delete();

                            // This runs once per column, so a paragraph that loses several columns
                            // is checked after each one.
                            ParagraphDeletionController.CheckDeleteEmptyParagraph(paragraph);
                        }
                    );
                    return new ParagraphColumnDeleteResultInformation { DeleteResult = ParagraphColumnDeleteResult.WasDeleted };
                }

                return new ParagraphColumnDeleteResultInformation { DeleteResult = ParagraphColumnDeleteResult.None };
            }
        }

        return new ParagraphColumnDeleteResultInformation { DeleteResult = ParagraphColumnDeleteResult.WasCanceled };
    }
}

/// <summary>
/// Options for DeleteParagraphColumns; both flags start as true.
/// </summary>
internal sealed class ParagraphColumnDeleteInformation
{
    public bool WantConfirm { get; set; } = true;

    public bool WantRecycler { get; set; } = true;
}

internal sealed class ParagraphColumnDeleteResultInformation
{
    public ParagraphColumnDeleteResult DeleteResult { get; set; }
}
