/*
 * Counts open dialogs in a number that callers raise and lower around each dialog. Dialogs count
 * as open while it is above zero. The parameterless check reads the main form's counter and
 * returns false when there is no main form.
 */
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.MainMaui.Components.Modals
{
	public sealed class ModalContext
	{
		public int OpenDialogsCount { get; set; }
		public int MainIndexLoadingPanelShowCount { get; set; }
	}

	public static class ModalContextExtensions
	{
		public static bool AreDialogsOpen(this ModalContext modalContext)
		{
			return modalContext.OpenDialogsCount > 0;
		}

		public static bool AreDialogsOpen()
		{
			return MainHost.Instance.ApplicationContext?.MainForm?.Context.Modals.AreDialogsOpen() == true;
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
}
