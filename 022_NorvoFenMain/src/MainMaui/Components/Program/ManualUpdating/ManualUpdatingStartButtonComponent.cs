/*
 * Renders the "Updates suchen" button and runs a manual update check when it is clicked.
 * Context.Updating.IsRunning acts as a shared busy flag: a second click while it is set only shows
 * a toast. The finally block clears the flag and logs the end even when the modal throws.
 */
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Program.ManualUpdating;

public class ManualUpdatingStartButtonComponent : MainComponentRootPanelsBase
{
    [Inject]
    private MainFormContext Context { get; set; }

    /// <summary>
    /// The render tree is built by hand. The sequence numbers 0 to 3 must stay fixed per position
    /// so that Blazor's diffing matches the elements across renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "a");
        __builder.AddAttribute(1, "class", "btn btn-primary text-start");
        __builder.AddAttribute(2, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, CheckForUpdates));
        __builder.AddMarkupContent(3, "<span><i class=\"bi bi-cloud-download\"></i>Updates suchen</span>");
        __builder.CloseElement();
    }

    private async Task CheckForUpdates()
    {
        if (Context.Updating.IsRunning)
        {
            Toast.ShowInfo("Die Update-Prüfung läuft bereits.");
            return;
        }

        LogAndTraceHelper.LogInfo("Starte manuelle Update-Prüfung.");
        // The flag is set before the modal opens and covers the whole time the modal is shown.
        Context.Updating.IsRunning = true;

        try
        {
            await ManualUpdatingComponentHelper.ShowUpdatingComponent(Modal);
        }
        finally
        {
            Context.Updating.IsRunning = false;
            LogAndTraceHelper.LogInfo("Beende manuelle Update-Prüfung.");
        }
    }
}
