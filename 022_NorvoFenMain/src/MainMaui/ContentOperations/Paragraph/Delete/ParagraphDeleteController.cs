/*
 * Deletes paragraphs after an optional confirmation and a symlink-target warning, running the
 * deletion on a background worker behind a delayed progress window. ParagraphDeleteInformation
 * switches the confirmation and the recycler notification on or off, and
 * ParagraphDeleteResultInformation carries the outcome back. The worker and its completion handler
 * both write into one shared result object, which the method returns once the progress window has
 * been disposed.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using MoreLinq.Extensions;

using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Delete
{
	internal sealed class ParagraphDeleteController
	{
		public ParagraphDeleteController()
		{
		}

		public ParagraphDeleteResultInformation DeleteParagraphs(WebParagraph[] paragraphs, ParagraphDeleteInformation info = null)
		{
			// A null info means both options take their default of true, so the user is asked and
			// the recycler is notified.
			if (info == null)
				info = new ParagraphDeleteInformation();
			if (paragraphs.Any())
			{
				// With WantConfirm off the dialog is skipped; otherwise only Yes continues, and
				// No, the default button, falls through to WasCanceled. Text and button labels
				// switch between singular and plural on paragraphs.Length == 1.
				if (info.WantConfirm == false || MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
				{
					Owner = MainHost.GetIntelligentActiveForm(),
					Text = paragraphs.Length == 1 ? "Möchten Sie die Reihe wirklich löschen?" : "Möchten Sie die Reihen wirklich löschen?",
					Caption = RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = MessageBoxButtons.YesNo,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2
				}.SetButtonText(DialogResult.Yes, paragraphs.Length == 1 ? "Reihe löschen" : "Reihen löschen").SetButtonText(DialogResult.No, Main.Properties.Resources.SR_Cancel)) == DialogResult.Yes)
				{
					// Stays None if the symlink warning is not answered with Ok, so a caller can
					// tell that nothing ran apart from an explicit cancel.
					ParagraphDeleteResultInformation result = new ParagraphDeleteResultInformation { DeleteResult = ParagraphDeleteResult.None };
					// The symlink-target check is handed over as a delegate together with the
					// count, so the warner decides whether and when to run it.
					SymlinkDeleteWarnResult warnResult = SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget(MainHost.GetIntelligentActiveForm(), paragraphs.Length, () =>
					{
						return new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(paragraphs);
					});
					if (warnResult == SymlinkDeleteWarnResult.Ok)
					{
						var worker = new BackgroundWorkerLongProgressGuiParameters
						{
							OwnerForm = MainHost.GetIntelligentActiveForm(),
							ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
							Worker = (object sender, DoWorkEventArgs _) =>
							{
								// Applies the application culture to the worker thread before any
								// deletion work.
								MainHost.Instance.ApplyCulture();
								BackgroundWorker bw = (BackgroundWorker)sender;
								try
								{
									bw.CheckThrowCancel();
									// Cancellation is checked before each paragraph; paragraphs
									// deleted before a cancel stay deleted and the result becomes
									// WasCanceled.
									paragraphs.ForEach((WebParagraph para) =>
									{
										bw.CheckThrowCancel();
										if (info.WantRecycler)
										{
											// The recycler is told before Delete runs: when
											// deleting the paragraph also removes its container,
											// the container is notified with true and the
											// paragraph with false; any other effect throws.
											FutureParagraphDeletionResult r = ParagraphDeletionController.CalcResultOnFutureDeletion(para);
											switch (r.What)
											{
												case ParagraphDeletionEffect.ParagraphIsDeletetdOnly:
													new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(para, true);
													break;
												case ParagraphDeletionEffect.ContainerContainingParagraphIsDeletetd:
													new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(para.Container, true);
													new RecyclerItemDeletionNotifier(para.WebProject).NotifyAboutToDelete(para, false);
													break;
												default:
													throw new ArgumentOutOfRangeException(nameof(r.What), r.What, string.Empty);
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
									// Exceptions that IsOperationCanceledException recognises also
									// count as a cancel; all others propagate out of the worker.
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
							RunWorkerCompleted = (object _, RunWorkerCompletedEventArgs args) =>
							{
								// Errors other than cancellation are rethrown here; a cancellation
								// error or the Cancelled flag overrides whatever the worker
								// recorded.
								if (args != null)
								{
									if (args.Error != null && !args.Error.IsOperationCanceledException())
										throw args.Error;
									if (args.Error.IsOperationCanceledException() || args.Cancelled)
										result.DeleteResult = ParagraphDeleteResult.WasCanceled;
								}
							},
							Text = "Löschen…",
							CancellationMode = BackgroundWorkerLongProgressCancellationMode.Inactive
						};
						using (new BackgroundWorkerLongProgressGui(worker)) { }
					}
					return result;
				}
			}
			// Reached for an empty array or a declined confirmation.
			return new ParagraphDeleteResultInformation { DeleteResult = ParagraphDeleteResult.WasCanceled };
		}
	}

	internal sealed class ParagraphDeleteInformation
	{
		public bool WantConfirm { get; set; } = true;
		
		public bool WantRecycler { get; set; } = true;
	}

	/// <summary>
	/// DeleteResult is None when the symlink warning stopped the deletion, WasDeleted after every
	/// paragraph was deleted, and WasCanceled on cancel, empty input or declined confirmation.
	/// </summary>
	internal sealed class ParagraphDeleteResultInformation
	{
		public ParagraphDeleteResult DeleteResult { get; set; }
	}
}
