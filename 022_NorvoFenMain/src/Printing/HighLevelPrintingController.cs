using System.Windows.Forms;

namespace NorvoFen.Main.Printing;

public static class HighLevelPrintingController
{
	/// <summary>
	/// Called when the user wants to print the file.
	/// </summary>
	public static void Print()
	{
		using (var printingWizardForm = new WebsitePrintingWizardForm())
		{
			// The wizard is owned by the main form, so it stays modal to that form and is disposed
			// after closing.
			printingWizardForm.ShowDialog(NorvoFen.Main.AppHost.MainHost.Instance.ApplicationContext!.MainForm);
		}
	}
}
