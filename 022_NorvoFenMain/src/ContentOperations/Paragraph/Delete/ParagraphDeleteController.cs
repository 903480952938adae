/*
 * Deletes paragraphs in an interactive flow. It asks for confirmation, warns when symlink targets
 * are involved, and then deletes each paragraph inside a long-running progress runner, optionally
 * notifying the recycler first. The outcome is reported as a ParagraphDeleteResultInformation:
 * WasCanceled when nothing is deleted or the confirmation is declined, None when the symlink
 * warning stops the delete, WasDeleted when the loop finishes, and WasCanceled when the loop is
 * cancelled. Prompts go through info.ConfirmAsync when it is set and through the host's message
 * box otherwise.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using MoreLinq;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.MessageBoxes;

namespace NorvoFen.Main.ContentOperations.Paragraph.Delete
{
    internal sealed class ParagraphDeleteController
    {
        public ParagraphDeleteController()
        {
        }

        public async Task<ParagraphDeleteResultInformation> DeleteParagraphsAsync(WebParagraph[] paragraphs,
            ParagraphDeleteInformation info = null)
        {
            // A missing info means both confirmation and recycler notification are on, since both
            // properties default to true.
            if (info == null)
            {
                info = new ParagraphDeleteInformation();
            }

            // An empty array skips every prompt and falls through to the WasCanceled result at the
            // end.
            if (paragraphs.Any())
            {
                // The question and the Yes button text switch between singular and plural wording
                // by count. The default button is the second one, No, so pressing Enter does not
                // delete.
                if (!info.WantConfirm || await confirmDeleteAsync(info,
                        (new MessageBoxComponentInformation()
                        {
                            Owner = MainHost.GetIntelligentActiveForm(),
                            Text = (paragraphs.Length == 1
                                ? "Möchten Sie die Reihe wirklich löschen?"
                                : "Möchten Sie die Reihen wirklich löschen?"),
                            Caption = RuntimeBaseConfiguration.ApplicationTitle,
                            Buttons = System.Windows.Forms.MessageBoxButtons.YesNo,
                            Icon = System.Windows.Forms.MessageBoxIcon.Question,
                            DefaultButton = System.Windows.Forms.MessageBoxDefaultButton.Button2
                        }).SetButtonText(System.Windows.Forms.DialogResult.Yes,
                            paragraphs.Length == 1 ? "Reihe löschen" : "Reihen löschen").SetButtonText(
                            System.Windows.Forms.DialogResult.No, Resources.SR_Cancel)))
                {
                    // None is what the caller gets back when the symlink warner returns anything
                    // other than Continue.
                    var result = new ParagraphDeleteResultInformation() { DeleteResult = ParagraphDeleteResult.None };
                    // The symlink-target check is passed as a lambda, so the warner decides
                    // whether to run it. The same ConfirmAsync hook is used for this prompt as for
                    // the first one.
                    SymlinkDeleteWarnResult warnResult = await SymlinkDeleteTargetsWarner.CheckWarnDeleteTargetAsync(
                        owner: MainHost.GetIntelligentActiveForm(),
                        count: paragraphs.Length,
                        checkHasLinkTargets: () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(paragraphs),
                        confirmAsync: info.ConfirmAsync);
                    if (warnResult == SymlinkDeleteWarnResult.Continue)
                    {
                        // All deletion work runs synchronously inside this callback, which is why
                        // it returns a completed task. The token is not passed to the loop.
                        await ShellLongProgressRunner.RunAsync((token) =>
                        {
                            try
                            {
                                paragraphs.ForEach((para) =>
                                {
                                    // With WantRecycler false, paragraphs are deleted without any
                                    // recycler notification.
                                    if (info.WantRecycler)
                                    {
                                        // The effect is computed before Delete because it
                                        // describes what deleting this paragraph will do.
                                        var res = ParagraphDeletionController.CalcResultOnFutureDeletion(para);
                                    switch (res.What)
                                    {
                                        // For this effect, only the paragraph is announced to the
                                        // recycler, with true.
                                        case ParagraphDeletionEffect.If_only_paragraph_in_column_after_delete_WHAT_HAPPENS_with_container_and_paragraph:
                                            new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(
                                                para, true);
                                            break;
                                        // For this effect, the container is announced with true,
                                        // then the paragraph with false, in that order.
                                        case ParagraphDeletionEffect.Paragraph_also_deleted_only_paragraph_delete_remaintially:
                                            new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(
                                                para.Container, true);
                                            new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(
                                                para, false);
                                            break;
                                        default:
                                            // Any other effect value throws. That exception is not
                                            // a cancellation, so it is rethrown below, and
                                            // paragraphs already deleted in earlier passes stay
                                            // deleted.
                                            throw new ArgumentOutOfRangeException(nameof(res.What), res.What, string.Empty);
                                    }

                                    }

                                    para.Delete();
                                });
                                // This is reached only if every paragraph in the array was
                                // processed without an exception.
                                result.DeleteResult = ParagraphDeleteResult.WasDeleted;
                            }
                            catch (OperationCanceledException)
                            {
                                result.DeleteResult = ParagraphDeleteResult.WasCanceled;
                            }
                            catch (Exception ex)
                            {
                                // Exceptions that wrap or represent a cancellation also count as
                                // WasCanceled; everything else is rethrown to the runner.
                                if (CancelHelper.IsOperationCanceledException(ex))
                                {
                                    result.DeleteResult = ParagraphDeleteResult.WasCanceled;
                                }
                                else
                                {
                                    throw;
                                }
                            }

                            return Task.CompletedTask;
                        }, "Löschen…");
                    }

                    return result;
                }
            }

            // This is reached for an empty selection or a declined confirmation.
            return new ParagraphDeleteResultInformation() { DeleteResult = ParagraphDeleteResult.WasCanceled };
        }

        private static async Task<bool> confirmDeleteAsync(ParagraphDeleteInformation info,
            MessageBoxComponentInformation information)
        {
            // Only a Yes answer confirms; No, or any other result from the hook or the message
            // box, counts as declined.
            var dr0 = info.ConfirmAsync == null
                ? NorvoFen.Main.AppHost.MainHost.Instance.MessageBoxShow(information)
                : await info.ConfirmAsync(information);
            return dr0 == System.Windows.Forms.DialogResult.Yes;
        }
    }
}
