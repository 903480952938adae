/*
 * Resets or recalculates the four area contexts of a MainFormContext, always in the order left
 * navigation, pages and preview, updating, project. Communication bindings, the closing helper,
 * modals and publishing are not touched by either method.
 */
using NorvoFen.Main.MainMaui.Components.Navigation;
using NorvoFen.Main.MainMaui.Components.PagesAndPreview;
using NorvoFen.Main.MainMaui.Components.Program.ManualUpdating;
using NorvoFen.Main.MainMaui.Components.Project;
using NorvoFen.WinFormsWrapperHelper;

namespace NorvoFen.Main.MainMaui.MainWindow.Context;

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
