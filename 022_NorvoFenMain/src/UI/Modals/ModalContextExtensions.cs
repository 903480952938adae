/*
 * Extension helpers that read and adjust a ModalContext's OpenDialogsCount. The parameterless
 * AreDialogsOpen finds the main form's context through the host.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow;

namespace NorvoFen.Main.UI.Modals;

public static class ModalContextExtensions
{
	public static bool AreDialogsOpen(this ModalContext modalContext)
	{
		// Only a positive count means open, so zero or a negative count reads as closed.
		return modalContext.OpenDialogsCount > 0;
	}

	public static bool AreDialogsOpen()
	{
		MainShellForm mainForm = MainHost.Instance.ApplicationContext?.MainForm;
		// If there is no application context or main form, this returns false.
		return mainForm?.Context.Modals.AreDialogsOpen() ?? false;
	}

	public static void IncrementOpenDialogsCount(this ModalContext modalContext)
	{
		modalContext.OpenDialogsCount++;
	}

	public static void DecrementOpenDialogsCount(this ModalContext modalContext)
	{
		modalContext.OpenDialogsCount--;
	}
}
