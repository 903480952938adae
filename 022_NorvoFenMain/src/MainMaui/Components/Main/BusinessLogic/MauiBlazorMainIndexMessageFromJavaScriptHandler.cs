/*
 * Accepts messages sent from JavaScript and completes at once without acting on them; the
 * constructor keeps neither argument.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

namespace NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;

public sealed class MauiBlazorMainIndexMessageFromJavaScriptHandler
{
    public MauiBlazorMainIndexMessageFromJavaScriptHandler(MainIndex owner, MainFormContext context)
    {
    }

    #region OnMessageFromJavaScript ---------------------------------------

    /// <summary>
    /// Returns an already completed task, so awaiting callers continue immediately whatever the
    /// model holds.
    /// </summary>
    public Task OnMessageFromJavaScript(MessageFromJavaScriptModel model)
    {
        return Task.CompletedTask;
    }

    #endregion
}
