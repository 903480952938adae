/*
 * Extension methods let WinForms code ask the Blazor side of the shell to show or hide notify
 * bars, show toasts, or change a bar's text. Each method first checks its input on the caller's
 * thread, then adds a named job to the host's idle queue. When the job runs, it sends a
 * MessageFromWinFormsModel through the form context's OnMessageFromWinForms callback. The Message
 * string selects the action and the Payload carries the data.
 */
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.UI.Toasts;

namespace NorvoFen.Main.Shell.MainWindow.Extensions;

public static class MainShellFormNotifyBarExtensions
{
    public static void ShowNotifyBar( this MainShellForm mainForm, NotifyBarShowInfo info )
    {
        // The check runs before anything is queued, so a rejected info reaches the caller instead
        // of failing later inside the queued job.
        NotifyBarService.CheckThrowValidateNotifyBarInfo( info );

        MainHost.Instance.IdleQueueProcessor.AddAsync( "ShowNotifyBar.", async () =>
        {
            // The callback is read when the job runs, not when it is queued, so a handler the
            // Blazor side registers after this call is still used.
            EventCallback<MessageFromWinFormsModel> onMessage = mainForm.Context.Communication.OnMessageFromWinForms;
            await onMessage.InvokeAsync( new MessageFromWinFormsModel { Message = "ShowNotifyBar", Payload = info } );
        } );
    }

    public static void ShowToast( this MainShellForm mainForm, ToastShowInfo info )
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync( "ShowToast.", async () =>
        {
            EventCallback<MessageFromWinFormsModel> onMessage = mainForm.Context.Communication.OnMessageFromWinForms;
            await onMessage.InvokeAsync( new MessageFromWinFormsModel { Message = "ShowToast", Payload = info } );
        } );
    }

    public static void HideNotifyBar( this MainShellForm mainForm, string uniqueID )
    {
        NotifyBarService.CheckThrowValidateNotifyBarInfo( uniqueID );

        MainHost.Instance.IdleQueueProcessor.AddAsync( "HideNotifyBar.", async () =>
        {
            EventCallback<MessageFromWinFormsModel> onMessage = mainForm.Context.Communication.OnMessageFromWinForms;
            await onMessage.InvokeAsync( new MessageFromWinFormsModel { Message = "HideNotifyBar", Payload = uniqueID } );
        } );
    }

    public static void ChangeNotifyBarText(this MainShellForm mainForm, string uniqueID, string newText)
    {
        NotifyBarService.CheckThrowValidateNotifyBarInfo( uniqueID );

        MainHost.Instance.IdleQueueProcessor.AddAsync( "ChangeNotifyBarText.", async () =>
        {
            EventCallback<MessageFromWinFormsModel> onMessage = mainForm.Context.Communication.OnMessageFromWinForms;
            // Both values travel as one Tuple, so the receiver must read Item1 as the bar ID and
            // Item2 as the new text.
            await onMessage.InvokeAsync( new MessageFromWinFormsModel { Message = "ChangeNotifyBarText", Payload = Tuple.Create(uniqueID, newText) } );
        } );
    }
    
}
