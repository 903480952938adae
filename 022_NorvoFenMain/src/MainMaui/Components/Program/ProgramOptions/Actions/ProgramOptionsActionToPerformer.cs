/*
 * Runs a ProgramOptionsActionToPerform as one job on the host's idle queue, in this order: an
 * optional confirmation dialog, the foreground-before step, the background step inside a progress
 * GUI, then the foreground-after step. Each step can stop the chain by setting WantCancel on the
 * shared context. onFinished receives false for a refused dialog or any cancel, and true only when
 * every step ran through. PerformAction returns right after queuing, so the caller learns the
 * outcome only through onFinished.
 */
using System;
using System.Threading.Tasks;
using CurrieTechnologies.Razor.SweetAlert2;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Actions;

/// <summary>
/// Ausführung 
/// </summary>
public sealed class ProgramOptionsActionToPerformer(SweetAlertService swal)
{
	#region Handling

	/// <summary>
	/// Ausführung eines ProgramOptionsActionToPerform
	/// </summary>
	public async Task PerformAction(ProgramOptionsActionToPerform action, Action<bool> onFinished)
	{
		MainHost.Instance.IdleQueueProcessor.AddAsync($"PerformAction: '{action.Name}'", async () =>
		{
			// Prüfen, ob ggf. Nachfrage nötig
			if (action.NeedConfirm)
			{
				// The dialog focuses the cancel button, so the default choice aborts the action.
				var result = await ModalRefCountGuard.GuardCallAsync(async () => await swal.FireAsync(new SweetAlertOptions
				{
					Title = "Möchten Sie die ausgewählte Aktion wirklich ausführen?",
					Icon = SweetAlertIcon.Question,
					ConfirmButtonText = "Ausführen",
					CancelButtonText = "Abbrechen",
					ShowConfirmButton = true,
					ShowCancelButton = true,
					FocusCancel = true,
				}));
				if (!result.IsConfirmed)
				{
					onFinished(false);
					return;
				}
			}

			// <Vordergrund, bis Hintergrund beginnt>
			await action.ExecuteForegroundBeforeAction();
			if (action.Context.WantCancel)
			{
				onFinished(false);
				return;
			}

			// <Hintergrund>
			if (action.HasBackgroundAction)
			{
				using var progressGui = new BackgroundWorkerLongProgressGui(new BackgroundWorkerLongProgressGuiParameters
				{
					Worker = (_, _) =>
					{
						action.ExecuteBackgroundAction();
						return Task.CompletedTask;
					},
					ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
					CancellationMode = BackgroundWorkerLongProgressCancellationMode.NotAtAll,
					OwnerForm = MainHost.GetIntelligentActiveForm(),
				});
			}

			// Checked again because the background step shares the same context and may set
			// WantCancel; a cancel there skips the after step and reports false.
			if (action.Context.WantCancel)
			{
				onFinished(false);
				return;
			}

			// <Vordergrund ab Hintergrund-Ende>
			await action.ExecuteForegroundAfterAction();
			if (action.Context.WantCancel)
			{
				onFinished(false);
				return;
			}

			// Alles gut-gelaufen
			onFinished(true);
		});

		// Keine Blockade, daher nicht notwendig await!
		await Task.CompletedTask;
	}

	#endregion Handling
}
