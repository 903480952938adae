/*
 * Raises the main form's open-dialog counter before a call and lowers it afterwards, so
 * AreDialogsOpen reports true while the wrapped work runs. Every helper resolves the host's
 * application context and main form on each call. When either is null, the helper silently skips
 * the counter. GuardCall and GuardCallAsync decrement in a finally block, so the count is restored
 * even when the action throws.
 */
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.UI.Modals;

public static class ModalRefCountGuard
{
	public static void IncrementOpenDialogsCount()
	{
		MainApplicationContext mc = MainHost.Instance.ApplicationContext;
		if (mc is null)
		{
			return;
		}

		var mainForm = mc.MainForm;
		if (mainForm is null)
		{
			return;
		}

		mainForm.Context.Modals.IncrementOpenDialogsCount();
	}

	public static void DecrementOpenDialogsCount()
	{
		MainApplicationContext mc = MainHost.Instance.ApplicationContext;
		if (mc is null)
		{
			return;
		}

		var mainForm = mc.MainForm;
		if (mainForm is null)
		{
			return;
		}

		mainForm.Context.Modals.DecrementOpenDialogsCount();
	}

	public static async Task<T> GuardCallAsync<T>(Func<Task<T>> action)
	{
		MainApplicationContext mc = MainHost.Instance.ApplicationContext;
		if (mc is not null)
		{
			var mainForm = mc.MainForm;
			if (mainForm is not null)
			{
				mainForm.Context.Modals.IncrementOpenDialogsCount();
			}
		}

		try
		{
			// The task is awaited inside the try, so the decrement runs when the work completes
			// rather than when the task is first returned.
			return await action.Invoke();
		}
		finally
		{
			// The context is looked up again here, so the decrement goes to whatever main form
			// exists when the call ends.
			mc = MainHost.Instance.ApplicationContext;
			if (mc is not null)
			{
				var mainForm = mc.MainForm;
				if (mainForm is not null)
				{
					mainForm.Context.Modals.DecrementOpenDialogsCount();
				}
			}
		}
	}

	public static void GuardCall(Action action)
	{
		MainApplicationContext mc = MainHost.Instance.ApplicationContext;
		if (mc is not null)
		{
			var mainForm = mc.MainForm;
			if (mainForm is not null)
			{
				mainForm.Context.Modals.IncrementOpenDialogsCount();
			}
		}

		try
		{
			action.Invoke();
		}
		finally
		{
			mc = MainHost.Instance.ApplicationContext;
			if (mc is not null)
			{
				var mainForm = mc.MainForm;
				if (mainForm is not null)
				{
					mainForm.Context.Modals.DecrementOpenDialogsCount();
				}
			}
		}
	}
}
