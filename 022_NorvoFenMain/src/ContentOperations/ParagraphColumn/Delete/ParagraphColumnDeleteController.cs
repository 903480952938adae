/*
 * Deletes paragraph columns in three stages: an optional yes/no confirmation, a symlink-target
 * warning, and the deletion itself. Before deleting, the deletion stage can hand each column to
 * the recycler, and with it the column's paragraph or container where needed. Callers steer this
 * through ParagraphColumnDeleteInformation: ConfirmAsync replaces the built-in message box,
 * WantConfirm turns the first prompt on or off, and WantRecycler turns the recycler notifications
 * on or off. The outcome is reported as WasCanceled, None or WasDeleted.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;

namespace NorvoFen.Main.ContentOperations.ParagraphColumn.Delete
    {
    /// <summary>
    /// Enthält den Code zum Löschen einer oder mehrerer <see cref="WebParagraphColumn"/> auf einer 
    /// <see cref="NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage"/>.
    /// <para/>
    /// Wichtig: Bei der Wurzelseite sind einfach alle Spalten nur Artikelspalten, ohne Paragraf.
    /// </summary>
    internal sealed class ParagraphColumnDeleteController
        {
        /// <summary>
        /// Löscht eine oder mehrere Absatzspalten (auch bei Symlinks behält das man so in Form des "Symlink löschen"-Kontrolllkästchens im "Löschen"-Dialog).
        /// </summary>
        /// <param name="paragraphColumns">
        /// Die Spalten, die gelöscht werden sollen.
        /// </param>
        /// <param name="info">
        /// Der optionale Parameter für <see cref="ParagraphColumnDeleteController"/>, zum Beispiel um den Bestätigungsdialog von der UI 
        /// ausgeben zu lassen und nicht den aus dem <see cref="ParagraphColumnDeleteController"/>.
        /// </param>
        public async Task<ParagraphColumnDeleteResultInformation> DeleteParagraphColumnsAsync(WebParagraphColumn[] paragraphColumns, ParagraphColumnDeleteInformation info = null)
            {
            // A null info means the defaults: confirm with the built-in message box and notify the
            // recycler.
            info ??= new ParagraphColumnDeleteInformation();

            // An empty array returns WasCanceled without showing any prompt. The texts depend on
            // the count: one column gives the singular question and button, two or more give the
            // plural. No is the default button.
            if (!paragraphColumns.Any() || (info.WantConfirm && !await confirmDeleteAsync(info, new MessageBoxComponentInformation()
                {
                Owner = MainHost.GetIntelligentActiveForm(),
                Text = paragraphColumns.Length == 1 ? "Möchten Sie die Spalte wirklich löschen?" : "Möchten Sie die Spalten wirklich löschen?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
                }
                .SetButtonText(DialogResult.Yes, paragraphColumns.Length == 1 ? "Spalte löschen" : "Spalten löschen")
                .SetButtonText(DialogResult.No, Resources.SR_Cancel))))
                {
                return new ParagraphColumnDeleteResultInformation() { DeleteResult = ParagraphColumnDeleteResult.WasCanceled };
                }
            
            // The warner gets the column count and a deferred check for whether any column holds
            // symlink-target articles. It also gets ConfirmAsync, so a caller-supplied prompt is
            // used here too. Any answer other than Cancel lets the deletion go ahead.
            if (SymlinkDeleteWarnResult.Cancel != await SymlinkDeleteTargetsWarner.CheckWarnDeleteTargetAsync(
                    MainHost.GetIntelligentActiveForm(),
                    paragraphColumns.Length,
                    () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(paragraphColumns),
                    info.ConfirmAsync))
                {
                return deleteParagraphColumnsCore(paragraphColumns, info);
                }

            // Cancelling the symlink warning reports None, whereas the first prompt reports
            // WasCanceled.
            return new ParagraphColumnDeleteResultInformation() { DeleteResult = ParagraphColumnDeleteResult.None };
            }

        /// <summary>
        /// Fragt den Bestätigungs-Dialog.
        /// </summary>
        private static async Task<bool> confirmDeleteAsync(ParagraphColumnDeleteInformation info, MessageBoxComponentInformation information)
            {
            // Without ConfirmAsync, the built-in message box is shown synchronously and its result
            // is wrapped in a finished task. Only Yes counts as consent.
            if (await (info.ConfirmAsync?.Invoke(information) ?? Task.FromResult(MainHost.Instance.MessageBoxShow(information))) == DialogResult.Yes)
                {
                return true;
                }

            return false;
            }

        /// <summary>
        /// Handles each column in turn. The recycler is told first, while the column, its paragraph
        /// and its container still exist. Then the column is deleted and its paragraph is checked.
        /// </summary>
        private static ParagraphColumnDeleteResultInformation deleteParagraphColumnsCore(WebParagraphColumn[] paragraphColumns, ParagraphColumnDeleteInformation info)
            {
            paragraphColumns.ForEach(col =>
                {
                WebParagraph paragraph = col.Paragraph;
                // The paragraph may be null, and then so is the container. Both are read before
                // the column is deleted.
                WebContainer container = paragraph?.Container;
                if (info.WantRecycler)
                    {
                    // The effect is worked out from the current state, before Delete, to decide
                    // which items the recycler is notified about.
                    var result = ParagraphColumnDeletionController.CalcResultOnFutureDeletion(col);
                    switch (result.What)
                        {
                        case ParagraphColumnDeletionEffect.DeleteColumnOnly:
                            new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, true);
                            break;
                        case ParagraphColumnDeletionEffect.DeleteColumnAndParagraph:
                            // Der Paragraf muss dazu, damit die Spalte korrekt deserialisiert wird:
                            new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(paragraph, true);
                            // The enclosing item goes first with true, and the column follows with
                            // false. The container case below uses the same order and flag pair.
                            new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, false);

                            break;
                        case ParagraphColumnDeletionEffect.DeleteColumnAndParagraphAndContainer:
                            // Der Paragraf inklusive Container muss dazu, damit die Spalte korrekt deserialisiert wird:
                            new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(container, true);
                            new RecyclerItemDeletionNotifier(col.WebProject).NotifyAboutToDelete(col, false);

                            break;
                        default:
                            // An effect not handled above ends the loop with an exception. Columns
                            // handled earlier in the array stay deleted.
                            throw new System.ArgumentOutOfRangeException(nameof(result.What), result.What, string.Empty);
                        }
                    }

                col.Delete();
                // This runs after Delete, so the paragraph is examined without this column. A null
                // paragraph is passed on as it is.
                ParagraphDeletionController.CheckDeleteEmptyParagraph(paragraph, null);
                });

            // Reached only after every column has gone through the loop.
            return new ParagraphColumnDeleteResultInformation() { DeleteResult = ParagraphColumnDeleteResult.WasDeleted };
            }
        }

    /// <summary>
    /// Optionale Parameter für das Löschen von Absatzspalten.
    /// </summary>
    internal sealed class ParagraphColumnDeleteInformation
        {
        /// <summary>
        /// When set, this replaces the built-in message box for the delete confirmation and is also
        /// handed to the symlink warner.
        /// </summary>
        public Func<MessageBoxComponentInformation, Task<DialogResult>> ConfirmAsync { get; set; }

        /// <summary>
        /// False skips the first yes/no prompt; the symlink warning still runs.
        /// </summary>
        public bool WantConfirm { get; set; } = true;

        /// <summary>
        /// False skips the recycler notifications entirely.
        /// </summary>
        public bool WantRecycler { get; set; } = true;
        }

    /// <summary>
    /// Ergebnis des Löschens von Absatzspalten.
    /// </summary>
    internal sealed class ParagraphColumnDeleteResultInformation
        {
        /// <summary>
        /// Set by DeleteParagraphColumnsAsync to WasCanceled, None or WasDeleted.
        /// </summary>
        public ParagraphColumnDeleteResult DeleteResult { get; set; }
        }
    }
