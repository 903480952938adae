/*
 * Clears or recalculates the four sub-contexts of the main form context, always in the same order:
 * left navigation, pages and preview, updating, then project.
 */
#nullable enable

using NorvoFen.Main.Program.ManualUpdating;
using NorvoFen.Main.Project.UI;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.Shell.UI.PagesAndPreview;

namespace NorvoFen.Main.Shell.MainWindow.Context;

public static class MainFormContextExtensions
{
	public static void Clear(this MainFormContext context)
	{
		context.LeftNavigation.Clear();
		context.PagesAndPreview.Clear();
		context.Updating.Clear();
		context.Project.Clear();
	}

	public static void Recalculate(this MainFormContext context)
	{
		context.LeftNavigation.Recalculate();
		context.PagesAndPreview.Recalculate();
		context.Updating.Recalculate();
		context.Project.Recalculate();
	}
}
