/*
 * Deletes paragraph columns after an optional confirmation and a symlink-target warning, and
 * reports the outcome as canceled, none or deleted. For each column, when the recycler is wanted,
 * it first asks how far the deletion will reach and notifies the recycler about the outermost
 * entity to be removed. It then deletes the column and lets the paragraph deletion logic remove
 * the paragraph if it became empty. Options come from ParagraphColumnDeleteInformation, whose
 * defaults ask for both confirmation and the recycler.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Symlink.Delete;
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

namespace NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Delete
{
    internal sealed class ParagraphColumnDeleteController
    {
        /// <summary>
        /// The owner is cast to IWin32Window to parent the confirmation and the symlink warning, so
        /// it has to be a window.
        /// </summary>
        private IUpdateUI _owner;

        public ParagraphColumnDeleteController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public ParagraphColumnDeleteResultInformation DeleteParagraphColumns(
            WebParagraphColumn[] paragraphColumns,
            ParagraphColumnDeleteInformation info = null)
        {
            // A null info means the defaults: confirm and use the recycler.
            info ??= new ParagraphColumnDeleteInformation();
            if (paragraphColumns.Any())
            {
                if (info.WantConfirm)
                {
                    // Texts are chosen by count: one column gets the single-column question and
                    // button text, two or more the plural ones. The No button is the default.
                    MyMessageBoxInformation messageBoxInformation = new MyMessageBoxInformation
                        {
                            Owner = (IWin32Window)_owner,
                            Text = paragraphColumns.Length == 1 ? "Möchten Sie die Spalte wirklich löschen?" : "Möchten Sie die Spalten wirklich löschen?",
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = MessageBoxButtons.YesNo,
                            Icon = MessageBoxIcon.Question,
                            DefaultButton = MessageBoxDefaultButton.Button2,
                        }
                        .SetButtonText(DialogResult.Yes, paragraphColumns.Length == 1 ? "Spalte löschen" : "Spalten löschen")
                        .SetButtonText(DialogResult.No, Resources.SR_Cancel);

                    // Without a main host no box is shown and the answer counts as Cancel, so the
                    // deletion is canceled.
                    DialogResult dr = MainHost.Instance?.MessageBoxShow(messageBoxInformation) ?? DialogResult.Cancel;
                    if (dr != DialogResult.Yes)
                        return new ParagraphColumnDeleteResultInformation { DeleteResult = ParagraphColumnDeleteResult.WasCanceled };
                }

                // Only Continue from the warner lets the deletion go ahead; any other
                // answer returns None without deleting anything.
                if (SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget((IWin32Window)_owner, paragraphColumns.Length, () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(paragraphColumns)) == SymlinkDeleteWarnResult.Continue)
                {
                    paragraphColumns.ForEach(col =>
                    {
                        // Paragraph and container are read before Delete, so the notifications and
                        // the empty paragraph check use the parents the column had before removal.
                        WebParagraph p = col.Paragraph;
                        WebContainer c = p?.Container;
                        if (info.WantRecycler)
                        {
                            // The effect is calculated per column just before it is deleted, so
                            // columns removed earlier in the same loop are already reflected in
                            // the result for later ones.
                            FutureParagraphColumnDeletionResult futureDeletionResult = ParagraphColumnDeletionController.CalcResultOnFutureDeletion(col);
                            switch (futureDeletionResult.What)
                            {
                                // Only the column goes, so it alone is notified, with the flag
                                // set.
                                case ParagraphColumnDeletionEffect.Column:
                                    new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, true);
                                    break;

                                // When the paragraph goes too, the paragraph is notified with true
                                // and the column with false; the container case below does the
                                // same with the container.
                                case ParagraphColumnDeletionEffect.ParagraphAndColumn:
                                    new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(p, true);
                                    new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, false);
                                    break;

                                case ParagraphColumnDeletionEffect.ContainerAndParagraphAndColumn:
                                    new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(c, true);
                                    new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, false);
                                    break;

                                default:
                                    // Any other effect value is rejected with an exception naming
                                    // What.
                                    throw new ArgumentOutOfRangeException("What", futureDeletionResult.What, string.Empty);
                            }
                        }
                        col.Delete();
                        ParagraphDeletionController.CheckDeleteEmptyParagraph(p);
                    });
                    return new ParagraphColumnDeleteResultInformation { DeleteResult = ParagraphColumnDeleteResult.WasDeleted };
                }
                else
                {
                    return new ParagraphColumnDeleteResultInformation { DeleteResult = ParagraphColumnDeleteResult.None };
                }
            }

            // An empty array reports WasCanceled, not None.
            return new ParagraphColumnDeleteResultInformation { DeleteResult = ParagraphColumnDeleteResult.WasCanceled };
        }
    }
}
