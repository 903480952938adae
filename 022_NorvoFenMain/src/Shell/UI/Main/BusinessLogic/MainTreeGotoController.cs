/*
 * Routes a "go to" request into the main page. It queues a GotoInPagesTree message on the main
 * form's WinForms-to-page channel. MainIndexMessageFromWinFormsHandler handles that message by
 * selecting Pages in the left navigation and moving the page tree to the target.
 */
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.RuntimeBusinessLogic.ExtensionApi;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Searching;
using NorvoFen.RuntimeBusinessLogic.Webbing.Searching.SearchSpot;
using NorvoFen.RuntimeBusinessLogic.Webbing.Searching.SearchSpot.Items;
using NorvoFen.RuntimeBusinessLogic.Webbing.Trees;
using NorvoFen.CommonInterfaces;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic;

public static class MainTreeGotoController
{
    /// <summary>
    /// Goto object.
    /// </summary>
    /// <param name="gotoSelectInfo">Goto info.</param>
    public static void Goto(GotoSelectInfo gotoSelectInfo)
    {
        var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
        // With no main form there is nowhere to send the request, so it is dropped silently.
        if (mainForm == null)
        {
            return;
        }

        // The message is queued on the idle processor instead of being sent directly, so it runs
        // later. The string labels the queue entry, and gotoSelectInfo is captured as given, even
        // when null.
        MainHost.Instance.IdleQueueProcessor.AddAsync(
            "GotoInPagesTree.",
            async () => await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
            {
                Message = nameof(MessageFromWinFormsConstants.GotoInPagesTree),
                Payload = gotoSelectInfo,
            }));
    }
}
