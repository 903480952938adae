/*
 * Sends a page-tree navigation request into the Blazor UI from the WinForms side. It queues work
 * on the idle queue that raises a "GotoInPagesTree" message through the main form's communication
 * channel, which MauiBlazorMainIndexMessageFromWinFormsHandler handles by selecting Pages and
 * moving to the node.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;

public static class MauiTreeGotoController
{
    #region Goto

    public static void Goto(GotoSelectInfo gotoSelectInfo)
    {
        var owner = MainHost.Instance.ApplicationContext?.MainForm;

        // Without a main form there is no channel to post to, so the request is dropped silently.
        if (owner == null)
        {
            return;
        }
        
        // The message is not sent directly here; it runs later, when the idle queue processes it.
        MainHost.Instance.IdleQueueProcessor.AddAsync("GotoInPagesTree.", async () =>
        {
            await owner.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
            {
                Message = "GotoInPagesTree",
                Payload = gotoSelectInfo,
            });
        });
    }

    #endregion
}
