/*
 * Deletes paragraphs after an optional yes/no confirmation and a symlink-target warning, running
 * the deletions on a cancellable background worker behind a progress dialog. Before each deletion
 * the recycler can be told what it is about to lose: the paragraph alone, or its container as
 * well. A shared result object starts as None, the worker sets WasDeleted or WasCanceled, and the
 * completion handler can still turn it into WasCanceled.
 */
namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Delete;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using Article.Add;
using NorvoFen.CommonInterfaces;
using AppHost;
using Main.ContentOperations.Symlink.Delete;
using MoreLinq;
using PageContent.Articles.Symlinks.Helper;
using PageContent.Paragraphs.Core;
using PageContent.Paragraphs.Deletion;
using Recycler.Controllers.Serializing;
using RuntimeGui.Progress;
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeGui.Species;

internal sealed class ParagraphDeleteController
{
	private readonly IUpdateUI _owner;

	public ParagraphDeleteController(IUpdateUI owner)
	{
		_owner = owner;
	}

	public ParagraphDeleteResultInformation DeleteParagraphs(WebParagraph[] paragraphs, ParagraphDeleteInformation info = null)
	{
		// A null info falls back to the defaults, so the user is asked to confirm and the recycler
		// is used.
		if (info == null)
		{
			info = new();
		}

		if (paragraphs.Any())
		{
			if (info.WantConfirm)
			{
				// Anything but Yes cancels, including a missing host instance, because a null
				// result never equals Yes.
				if (!(AppHost.MainHost.Instance?.MessageBoxShow(
					new MyMessageBoxInformation{
						Owner = (IWin32Window)_owner,
						Text = paragraphs.Length == 1 ? @"Möchten Sie die Reihe wirklich löschen?" : @"Möchten Sie die Reihen wirklich löschen?",
						Caption = RuntimeBaseConfiguration.ApplicationTitle,
						Buttons = MessageBoxButtons.YesNo,
						Icon = MessageBoxIcon.Question,
                        DefaultButton = MessageBoxDefaultButton.Button2
					}.SetButtonText(DialogResult.Yes, paragraphs.Length == 1 ? "Reihe löschen" : "Reihen löschen").SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes))
				{
					return new ParagraphDeleteResultInformation{ DeleteResult = ParagraphDeleteResult.WasCanceled };
				}
			}

			// The result stays None when the symlink warning is not answered with YesDelete, which
			// lets callers tell that case from an explicit cancel.
			ParagraphDeleteResultInformation result = new();
            result.DeleteResult = ParagraphDeleteResult.None;

			SymlinkDeleteTargetsResult delTargetsResult = SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget(
				(IWin32Window)this._owner, paragraphs.Length,
				() => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(paragraphs));

			if (delTargetsResult == SymlinkDeleteTargetsResult.YesDelete)
			{
				var asyncOp = new BackgroundWorkerLongProgressGuiParameters
				{
					OwnerForm = _owner as Control,
					ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
					Worker = (sender, _) =>
					{
						// The worker runs on a thread-pool thread, so the application culture is
						// applied there before any work starts.
						AppHost.MainHost.Instance?.ApplyCulture();

						var bw = (BackgroundWorker)sender;
						try
						{
							bw.CheckThrowCancel();
							paragraphs.ForEach(
								para =>
								{
									// Cancellation is checked before every paragraph, so a cancel
									// stops between paragraphs and the ones already deleted stay
									// deleted.
									bw.CheckThrowCancel();
                                    
									if (info.WantRecycler)
									{
										var check = ParagraphDeletionController.CalcResultOnFutureDeletion(para);
										switch (check.What)
										{
											case ParagraphDeletionEffect.DeletionWillOnlyDeleteParagraph:
												new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(para, nonRedundant: true);
												break;
											// When the container goes too, the container becomes
											// the non-redundant recycler entry and the paragraph
											// is recorded as redundant with it.
											case ParagraphDeletionEffect.DeletionWillDeleteParagraphAndContainer:
												new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(para.Container, nonRedundant: true);
                                                new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(para, nonRedundant: false);
                                                break;
											default:
												// Any other effect aborts the whole worker.
												throw new ArgumentOutOfRangeException("What", check.What, String.Empty);
										}
									}

									para.Delete();
								});
							result.DeleteResult = ParagraphDeleteResult.WasDeleted;
						}
						catch (OperationCanceledException)
						{
							result.DeleteResult = ParagraphDeleteResult.WasCanceled;
						}
						catch (Exception e)
						{
							// A cancellation wrapped in another exception type still counts as a
							// cancel, and every other exception propagates.
							if (e.IsOperationCanceledException())
							{
								result.DeleteResult = ParagraphDeleteResult.WasCanceled;
							}
							else
							{
								throw;
							}
						}

						return Task.CompletedTask;
					},
					RunWorkerCompleted = (_, args) =>
					{
						if (args != null)
						{
							// Errors other than cancellation are rethrown on completion. A cancel
							// reported through the error or through the Cancelled flag overrides a
							// WasDeleted set by the worker.
							if (args.Error != null && !args.Error.IsOperationCanceledException())
							{
								throw args.Error;
							}
							if (args.Error.IsOperationCanceledException() || args.Cancelled)
							{
								result.DeleteResult = ParagraphDeleteResult.WasCanceled;
							}
						}
					},
					Text = "Löschen…",
					CancellationMode = BackgroundWorkerLongProgressCancellationMode.CancelByDialog
				};

				using (BackgroundWorkerLongProgressGui progress = new(asyncOp))
				{
				}
			}

			return result;
		}

		// An empty paragraph array is reported as WasCanceled, not None.
		return new ParagraphDeleteResultInformation{ DeleteResult = ParagraphDeleteResult.WasCanceled };
	}
}

/// <summary>
/// Options for DeleteParagraphs. Both default to true, which is also what a null info argument
/// gives.
/// </summary>
internal sealed class ParagraphDeleteInformation
{
	public bool WantConfirm { get; set; } = true;
	public bool WantRecycler { get; set; } = true;
}

/// <summary>
/// The outcome of DeleteParagraphs: None, WasDeleted or WasCanceled, as set above.
/// </summary>
internal sealed class ParagraphDeleteResultInformation
{
	public ParagraphDeleteResult DeleteResult { get; set; }
}
