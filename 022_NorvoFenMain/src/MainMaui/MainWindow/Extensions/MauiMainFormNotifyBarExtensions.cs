/*
 * Lets WinForms code show and hide notify bars and toasts in the Blazor UI without waiting for it.
 * Each method checks its input at once, then queues work on the host's idle queue. That work sends
 * a MessageFromWinFormsModel through OnMessageFromWinForms. All four requests share that one
 * callback and differ only in the Message string and payload type.
 */
using System;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.NotifyBars;
using NorvoFen.Main.MainMaui.Components.Toasts;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.WinFormsWrapperHelper;

namespace NorvoFen.Main.MainMaui.MainWindow.Extensions;

public static class MauiMainFormNotifyBarExtensions
{
    public static void ShowNotifyBar(this MauiMainForm mainForm, NotifyBarShowInfo info)
    {
        // Validation runs on the caller's thread, so bad input throws to the caller instead of
        // failing later inside the queue.
        NotifyBarService.CheckThrowValidateNotifyBarInfo(info);

        // The callback is read when the queued work runs, not when it is queued, so whatever
        // Blazor has bound by then receives the message; if nothing is bound, it is dropped.
        MainHost.Instance.IdleQueueProcessor.AddAsync("ShowNotifyBar.", async () =>
        {
            await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
            {
                Message = "ShowNotifyBar",
                Payload = info,
            });
        });
    }

    public static void ShowToast(this MauiMainForm mainForm, ToastShowInfo info)
    {
        // No validation is done here, unlike the notify bar methods.
        MainHost.Instance.IdleQueueProcessor.AddAsync("ShowToast.", async () =>
        {
            await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
            {
                Message = "ShowToast",
                Payload = info,
            });
        });
    }

    public static void HideNotifyBar(this MauiMainForm mainForm, string uniqueID)
    {
        NotifyBarService.CheckThrowValidateNotifyBarInfo(uniqueID);

        MainHost.Instance.IdleQueueProcessor.AddAsync("HideNotifyBar.", async () =>
        {
            await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
            {
                Message = "HideNotifyBar",
                Payload = uniqueID,
            });
        });
    }

    public static void ChangeNotifyBarText(this MauiMainForm mainForm, string uniqueID, string newText)
    {
        NotifyBarService.CheckThrowValidateNotifyBarInfo(uniqueID);

        MainHost.Instance.IdleQueueProcessor.AddAsync("ChangeNotifyBarText.", async () =>
        {
            await mainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
            {
                Message = "ChangeNotifyBarText",
                Payload = Tuple.Create(uniqueID, newText)
            });
        });
    }
}
