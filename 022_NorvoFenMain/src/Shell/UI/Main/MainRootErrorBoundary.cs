/*
 * Error boundary for the main window root; each caught exception is logged as an error before the
 * boundary shows its error content.
 */
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Shell.UI.Main
{
    public sealed class MainRootErrorBoundary : ErrorBoundary
    {
        protected override Task OnErrorAsync(Exception exception)
        {
            LogAndTraceHelper.LogError(exception, "Unbehandelte Ausnahme im Blazor-Hauptfenster sauber abgefangen.");
            return Task.CompletedTask;
        }
    }
}
