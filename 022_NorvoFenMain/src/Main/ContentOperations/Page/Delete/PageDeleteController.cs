/*
 * Deletes a page after optional confirmation and a warning about symlink targets, running the
 * deletion behind a cancellable progress GUI. The confirmation dialog has three outcomes. OK leads
 * to the symlink check and then the deletion. Retry asks the caller to navigate to the page and
 * article chosen in the form. Anything else counts as a cancel. The worker and completion handlers
 * are local functions that write into the same result object that DeletePage returns. That object
 * is returned after the progress GUI has been created and disposed.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.General;
using NorvoFen.Main.Main.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Project.Deletion;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.Main.Main.ContentOperations.Page.Delete;

internal sealed class PageDeleteController
{
	private readonly IUpdateUI _owner;

	public PageDeleteController(
		IUpdateUI owner) =>
		_owner = owner;

	public PageDeleteResultInformation DeletePage(
		WebPage page,
		PageDeleteInformation info = null)
	{
		// A null info means the defaults: confirm first and notify the recycler.
		if (info == null)
		{
			info = new PageDeleteInformation();
		}

		using var form = new DeleteUsedElementForm();
		// The access check object is held by a using declaration, so it lives until DeletePage
		// returns.
		using var checker = MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Delete, page);

		form.SetElement(page);
		// With WantConfirm false the dialog is never shown and the flow continues as if OK had
		// been pressed.
		var dlgRes = info.WantConfirm ? form.ShowDialog((IWin32Window)_owner) : DialogResult.OK;

		switch (dlgRes)
		{
			case DialogResult.OK:
				{
					// DeleteResult starts as None. The worker sets WasDeleted or WasCanceled, and
					// the completion handler can still overwrite it with WasCanceled.
					var result = new PageDeleteResultInformation { DeleteResult = PageDeleteResult.None };

					// The count of 1 is the number of items being deleted. The symlink-target
					// lookup is passed as a lambda so the warner can decide when to run it.
					var resSymLink = SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget((IWin32Window)_owner, 1, () =>
					{
						var checker = new ArticleSymlinkTargetChecker();
						return checker.DoesContainSymlinkTargetArticles(page);
					});


					// Any outcome of the symlink warning other than Proceeded returns WasCanceled
					// without deleting anything.
					if (resSymLink == SymlinkDeleteTargetsWarner.CheckWarnDeleteTargetResult.Proceeded)
					{
						using (var progress = new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters
						{
							OwnerForm = _owner as Control,
							ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
							Worker = WorkerHandlerDeletePage,
							RunWorkerCompleted = RunWorkerCompletedDeletePage,
							Text = "Löschen…",
							CancellationMode = BackgroundWorkerLongProgressCancellationMode.WantCancel
						}))
						{
						}

						return result;
					}
					else
					{
						return new PageDeleteResultInformation
						{
							DeleteResult = PageDeleteResult.WasCanceled,
						};
					}

					Task WorkerHandlerDeletePage(object sender, DoWorkEventArgs a)
					{
						MainHost.Instance?.ApplyCulture();

						var sender1 = (BackgroundWorker)sender;

						try
						{
							// The cancel check runs before the recycler notification, so a cancel
							// that is already pending skips both the notification and the
							// deletion.
							CancelHelper.CheckThrowCancel(sender1);

							if (info.WantRecycler)
							{
								new RecyclerItemDeletionNotifier(page.WebProject).NotifyAboutToDelete(page, true);
							}

							// The cancelable is set on a clone rather than on StoreInformation.All
							// itself, so Delete can observe this worker's cancellation.
							var si1 = StoreInformation.All.Clone();
							si1.Cancelable = sender1.GetCancelable();

							page.Delete(si1);

							result.DeleteResult = PageDeleteResult.WasDeleted;
						}
						catch (OperationCanceledException)
						{
							result.DeleteResult = PageDeleteResult.WasCanceled;
						}
						catch (Exception ex)
						{
							if (CancelHelper.IsOperationCanceledException(ex))
							{
								result.DeleteResult = PageDeleteResult.WasCanceled;
							}
							else
							{
								throw;
							}
						}

						return Task.CompletedTask;
					} // WorkerHandlerDeletePage 

					void RunWorkerCompletedDeletePage(
						object a,
						RunWorkerCompletedEventArgs args)
					{
						if (args != null)
						{
							// Errors that are not cancellations are rethrown from the completion
							// handler to the caller's side. Cancellations become WasCanceled.
							if (args.Error != null && !CancelHelper.IsOperationCanceledException(args.Error))
							{
								// Fehler
								throw args.Error;
							}

							if (CancelHelper.IsOperationCanceledException(args.Error) || args.Cancelled)
							{
								result.DeleteResult = PageDeleteResult.WasCanceled;
							}
						}
					} // RunWorkerCompletedDeletePage
				} // dlgRes == DialogResult.OK
			// Retry comes from the delete form and carries the PageID and ArticleID the user chose
			// to go to instead of deleting.
			case DialogResult.Retry:
				return new PageDeleteResultInformation
				{
					DeleteResult = PageDeleteResult.WantGoto,
					PageID = form.PageID,
					ArticleID = form.ArticleID,
				};
			default:
				// cancel
				return new PageDeleteResultInformation
				{
					DeleteResult = PageDeleteResult.WasCanceled,
				};
		} // switch
	} // DeletePage 

} // class PageDeleteController
