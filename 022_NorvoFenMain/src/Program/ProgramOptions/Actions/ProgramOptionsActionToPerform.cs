/*
 * Runs an options action as up to three optional steps that share one context object: a foreground
 * step before, a background step, and a foreground step after. The performer puts the whole run on
 * the host's idle queue. There it shows an optional confirmation dialog, runs the before step,
 * runs the background step inside a long-progress runner, and then runs the after step. A step can
 * stop the run by setting WantCancel on the shared context, which is checked after each step.
 * Declining the dialog or cancelling the progress run also stops it. The caller learns the outcome
 * only through onFinished, which gets true only when every step ran without a cancel.
 */
using System;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.MessageBoxes;
using System.Windows.Forms;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;

namespace NorvoFen.Main.Program.ProgramOptions.Actions
{
	public sealed partial class ProgramOptionsActionToPerform
	{
		/// <summary>
		/// Each of the four step delegates may be null, and a null step is simply skipped.
		/// </summary>
		private readonly Func<ProgramOptionsActionToPerformContext, Task> _foregroundBeforeThreadAction;
		private readonly Action<ProgramOptionsActionToPerformContext> _backgroundThreadAction;
		private readonly Func<ProgramOptionsActionToPerformContext, Task> _foregroundAfterThreadAction;
		/// <summary>
		/// When set, this async delegate takes precedence over the synchronous background delegate,
		/// which is then not run.
		/// </summary>
		private readonly Func<ProgramOptionsActionToPerformContext, Task> _backgroundThreadActionAsync;

		/// <summary>
		/// Created once per instance and passed to every step, so a flag set in one step is seen by
		/// the later steps and by the performer; nothing here resets it.
		/// </summary>
		public readonly ProgramOptionsActionToPerformContext Context;

		public ProgramOptionsActionToPerform(
			string name,
			Func<ProgramOptionsActionToPerformContext, Task> foregroundBeforeThreadAction,
			Action<ProgramOptionsActionToPerformContext> backgroundThreadAction,
			Func<ProgramOptionsActionToPerformContext, Task> foregroundAfterThreadAction,
			bool needConfirm,
			bool notifyUponExecuted = true,
			Func<ProgramOptionsActionToPerformContext, Task> backgroundThreadActionAsync = null,
			string progressText = null)
		{
			_foregroundBeforeThreadAction = foregroundBeforeThreadAction;
			_backgroundThreadAction = backgroundThreadAction;
			_foregroundAfterThreadAction = foregroundAfterThreadAction;
			_backgroundThreadActionAsync = backgroundThreadActionAsync;
			Context = new ProgramOptionsActionToPerformContext();
			Name = name;
			NeedConfirm = needConfirm;
			NotifyUponExecuted = notifyUponExecuted;
			ProgressText = progressText;
		}

		public string Name { get; }
		public bool NeedConfirm { get; }
		public bool NotifyUponExecuted { get; }
		public string ProgressText { get; }

		public async Task ExecuteForegroundBeforeAction()
		{
			if (_foregroundBeforeThreadAction != null)
			{
				await _foregroundBeforeThreadAction(Context);
			}
		}

		/// <summary>
		/// Lets the performer skip the long-progress runner entirely when neither background
		/// delegate is set.
		/// </summary>
		public bool HasBackgroundAction
				=> _backgroundThreadAction != null || _backgroundThreadActionAsync != null;

		/// <summary>
		/// Prefers the async delegate and returns right after it; with neither delegate set the
		/// task completes without doing anything.
		/// </summary>
		public async Task ExecuteBackgroundActionAsync()
		{
			if (_backgroundThreadActionAsync != null)
			{
				await _backgroundThreadActionAsync(Context);
				return;
			}

			_backgroundThreadAction?.Invoke(Context);
		}

		public async Task ExecuteForegroundAfterAction()
		{
			if (_foregroundAfterThreadAction != null)
			{
				await _foregroundAfterThreadAction(Context);
			}
		}
	}

	public sealed class ProgramOptionsActionToPerformContext
	{
		/// <summary>
		/// Any step may set this to true, and the performer then skips the remaining steps and
		/// reports false.
		/// </summary>
		public bool WantCancel { get; set; }
	}

	public sealed class ProgramOptionsActionToPerformer
	{
		private readonly IModalService _modal;
		private readonly IAsyncSweetAlertService _swal;
		/// <summary>
		/// Optional replacement for the progress runner; when null, PerformAction falls back to
		/// ShellLongProgressRunner.RunAsync.
		/// </summary>
		private readonly Func<Func<System.Threading.CancellationToken, Task>, string, Task<ShellLongProgressResult>> _runLongProgressAsync;

		public ProgramOptionsActionToPerformer(
			IModalService modal,
			IAsyncSweetAlertService swal,
			Func<Func<System.Threading.CancellationToken, Task>, string, Task<ShellLongProgressResult>> runLongProgressAsync = null)
		{
			_modal = modal;
			_swal = swal;
			_runLongProgressAsync = runLongProgressAsync;
		}

		public async Task PerformAction(ProgramOptionsActionToPerform action, Action<bool> onFinished)
		{
			// The work is queued rather than run inline, and the queue entry is labelled with the
			// action name.
			MainHost.Instance.IdleQueueProcessor.AddAsync(
				"PerformAction: '" + action.Name + "'",
				async () =>
				{
					// Records whether onFinished was already called, so that the finally block
					// reports false only when an exception left the try before any report.
					bool didFinish = false;

					try
					{
						// The dialog defaults to its second button, Cancel, and any result other
						// than OK counts as declining.
						if (action.NeedConfirm)
						{
							MessageBoxComponentResult r = await MessageBoxComponentHelper.ShowMessageBox(
								_modal,
								_swal,
								new MessageBoxComponentInformation
								{
									Text = @"Möchten Sie die ausgewählte Aktion wirklich ausführen?",
									Buttons = MessageBoxButtons.OKCancel,
									Icon = MessageBoxIcon.Question,
									DefaultButton = MessageBoxDefaultButton.Button2,
									Presentation = MessageBoxPresentation.SweetAlert
								}
								.SetButtonText(DialogResult.OK, "Ausführen")
								.SetButtonText(DialogResult.Cancel, "Abbrechen")
							);

							if (r.Result != DialogResult.OK)
							{
								onFinished(false);
								didFinish = true;
								return;
							}
						}

						await action.ExecuteForegroundBeforeAction();

						// Lets the before step abort before any background work or progress UI
						// starts.
						if (action.Context.WantCancel)
						{
							onFinished(false);
							didFinish = true;
							return;
						}

						if (action.HasBackgroundAction)
						{
							var longProgressRunner =
								_runLongProgressAsync ?? ((worker, text) =>
									ShellLongProgressRunner.RunAsync(worker, text));

							// The lambda discards the runner's cancellation token, so cancellation
							// reaches this method only through the result; a null ProgressText
							// falls back to a fixed default text.
							var progressResult = await longProgressRunner(
								_ => action.ExecuteBackgroundActionAsync(),
								action.ProgressText ?? "Verarbeitung läuft…");

							// A null result counts as not cancelled, and the run goes on.
							if (progressResult?.WasCancelled == true)
							{
								onFinished(false);
								didFinish = true;
								return;
							}
						}

						// Checked again because the background step shares the context and may
						// have set the flag.
						if (action.Context.WantCancel)
						{
							onFinished(false);
							didFinish = true;
							return;
						}

						await action.ExecuteForegroundAfterAction();

						// The after step can still turn the outcome into false.
						if (action.Context.WantCancel)
						{
							onFinished(false);
							didFinish = true;
							return;
						}

						onFinished(true);
						didFinish = true;
					}
					finally
					{
						if (!didFinish)
						{
							onFinished(false);
						}
					}
				});

			// The returned task completes once the work is queued, not when it finishes.
			await Task.CompletedTask;
		}
	}
}
