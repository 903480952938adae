/*
 * Keeps the main form's open-dialog counter raised while a dialog call runs. Each guard increments
 * before invoking the action and decrements in finally, so the count is restored even when the
 * action throws. The null-conditional access makes both counter calls do nothing when there is no
 * application context or main form.
 */
using NorvoFen.Main.MainMaui.Components.Helper;

namespace NorvoFen.Main.MainMaui.Components.Modals;

public static class ModalRefCountGuard
{
	public static void IncrementOpenDialogsCount() =>
		global::NorvoFen.Main.AppHost.MainHost.Instance.ApplicationContext?.MainForm?.Context.Modals.IncrementOpenDialogsCount();

	public static void DecrementOpenDialogsCount() =>
		global::NorvoFen.Main.AppHost.MainHost.Instance.ApplicationContext?.MainForm?.Context.Modals.DecrementOpenDialogsCount();

	public static async Task<T> GuardCallAsync<T>(Func<Task<T>> action) {
		IncrementOpenDialogsCount();
		try {
			// Awaiting inside try delays the decrement until the awaited task finishes, not just
			// until it is returned.
			return await action.Invoke();
		}
		finally {
			DecrementOpenDialogsCount();
		}
	}

	public static void GuardCall(Action action) {
		IncrementOpenDialogsCount();
		try {
			action.Invoke();
		}
		finally {
			DecrementOpenDialogsCount();
		}
	}
}
