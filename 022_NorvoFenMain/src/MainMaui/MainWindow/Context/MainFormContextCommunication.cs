/*
 * Connects the WinForms window with the Blazor UI running in its WebView. Blazor-side handlers are
 * stored as EventCallback properties that WinForms invokes. Window-side handlers and plain
 * delegates serve calls from Blazor, JavaScript and the local web API, and event properties
 * broadcast project and license changes. The extension methods fill these slots: most rebind with
 * a warning, because a page reload runs component setup again, while two refuse a second binding.
 * WaitUntilBlazorComponentIsInitialized treats a bound OnMessageFromWinForms as the sign that
 * Blazor is ready.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.AspNetCore.Components;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.WinFormsWrapperHelper;

namespace NorvoFen.Main.MainMaui.MainWindow.Context;

public sealed class MainFormContextCommunication
{
    #region Blazor Messagefrom WinForms or WPF or WebView

    /// <summary>
    /// A default EventCallback has no delegate, and InvokeAsync on it completes without calling
    /// anything, so messages sent before Blazor binds this are dropped.
    /// </summary>
    public EventCallback<MessageFromWinFormsModel> OnMessageFromWinForms
    { get; set; }

    public EventCallback<ActionMessageFromWinFormsModel> OnActionMessageFromWinForms
    { get; set; }

    public EventCallback<AsyncActionMessageFromWinFormsModel> OnAsyncActionMessageFromWinForms
    { get; set; }

    #endregion Blazor MessageFromWinForms or WPF or WebView

    #region MainWindow MessageFromBlazor

    public EventCallback<MessageFromBlazorModel> OnMessageFromBlazor
    { get; set; }

    public EventCallback<MessageFromJavaScriptModel> OnMessageFromJavaScript
    { get; set; }

    /// <summary>
    /// Returns the result of a web API call; it stays null until
    /// CheckBindNonVisualCommunicationWebApiCall sets it, and that method accepts only one binding.
    /// </summary>
    public Func<string, object?, Task<object?>>? OnNonVisualCommunicationWebApiCall
    { get; set; }

    public Func<string, object?, Task>? OnNotifyBlazorWebApiCall
    { get; set; }

    /// <summary>
    /// Holds null until CheckBindGetPageTreeSelectedPageID assigns it, despite the non-nullable
    /// type.
    /// </summary>
    public Func<int?> OnGetPageTreeSelectedPageID
    { get; set; }

    /// <summary>
    /// Holds null until CheckBindGetPageTreeSelectedProjectFolderID assigns it, despite the
    /// non-nullable type.
    /// </summary>
    public Func<int?> OnGetPageTreeSelectedProjectFolderID
    { get; set; }

    public EventCallback<string> OnShowLoadingPanel
    { get; set; }
    public EventCallback OnHideLoadingPanel
    { get; set; }

    #endregion MainWindow MessageFromBlazor

    #region C# Events

    public FastSmartWeakEvent<EventHandler> OnLicenseChanged
    {
        get;
    } = new();

    public FastSmartWeakEvent<EventHandler> OnProjectLoaded
    {
        get;
    } = new();

    /// <summary>
    /// success
    /// (no error will raise the OnProjectClosed event)
    /// </summary>
    public FastSmartWeakEvent<EventHandler> OnProjectPublished
    {
        get;
    } = new();

    /// <summary>
    /// even if close failed
    /// </summary>
    public FastSmartWeakEvent<EventHandler> OnProjectClosed
    {
        get;
    } = new();

    public FastSmartWeakEvent<EventHandler> OnNeedReloadPageTree
    {
        get;
    } = new();

    #endregion C# Events
}

public static class MainFormContextCommunicationExtensions
{
    public static void NotifyProjectClosed(this MainFormContextCommunication context)
    {
        // The sender is null, so handlers can only react to the notification itself and not to who
        // raised it.
        context.OnProjectClosed.Raise(null, EventArgs.Empty);
    }

    public static void NotifyLicenseChanged(this MainFormContextCommunication context)
    {
        context.OnLicenseChanged.Raise(null, EventArgs.Empty);
    }
    /// <summary>
    /// wartet bis Blazor die Events registriert hat in dem es vom wpf layer einen await drauf machen kann
    /// </summary>
    /// <exception cref="InvalidOperationException"></exception>
    public async static Task WaitUntilBlazorComponentIsInitialized(this MainFormContext context)
    {
        // Returns at once when already bound, so waits after startup cost nothing.
        if (context.Communication.OnMessageFromWinForms.HasDelegate)
        {
            return;
        }


        var start = DateTime.Now;

        //on a background thread, just wait with await; otherwise keep pumping the message loop
        if (Thread.CurrentThread.IsBackground)
        {
            // A background thread has no message loop to keep alive, so it only polls once per
            // second.
            while (!context.Communication.OnMessageFromWinForms.HasDelegate)
            {
                await Task.Delay(1000);

                // The timeout is checked after each pause, so with 1-second steps the throw comes
                // at roughly the 10th or 11th poll; with a debugger attached it waits without
                // limit.
                if (!System.Diagnostics.Debugger.IsAttached && (DateTime.Now - start) > TimeSpan.FromSeconds(10))
                {
                    throw new InvalidOperationException($"Blazor not initialized after {10} seconds.");
                }
            }
        }
        else
        {
            while (!context.Communication.OnMessageFromWinForms.HasDelegate)
            {
                // On the UI thread the loop pumps pending window messages before each 100 ms
                // pause, so the window and the WebView it hosts keep processing while the caller
                // waits.
                Application.DoEvents();

                await Task.Delay(100);

                if (!System.Diagnostics.Debugger.IsAttached && (DateTime.Now - start) > TimeSpan.FromSeconds(10))
                {
                    throw new InvalidOperationException($"Blazor not initialized after {10} seconds.");
                }
            }
        }
    }

    /// <summary>
    /// Factory.Create ties the callback to receiver; when receiver is a Blazor component, invoking
    /// the callback goes through its event handling, which re-renders it afterwards.
    /// </summary>
    public static void CheckBindMessageFromWinForms(this MainFormContextCommunication c, object receiver, Func<MessageFromWinFormsModel, Task> cb)
    {
        if (c.OnMessageFromWinForms.HasDelegate)
        {
            LogAndTraceHelper.LogWarn("OnMessageFromWinForms wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        // The new callback replaces the old one, so each slot keeps exactly one handler.
        c.OnMessageFromWinForms = EventCallback.Factory.Create(receiver, cb);
    }

    public static void CheckBindActionMessageFromWinForms(this MainFormContextCommunication c, object receiver, Func<ActionMessageFromWinFormsModel, Task> cb)
    {
        if (c.OnActionMessageFromWinForms.HasDelegate)
        {
            LogAndTraceHelper.LogWarn("OnActionMessageFromWinForms wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        c.OnActionMessageFromWinForms = EventCallback.Factory.Create(receiver, cb);
    }

    public static void CheckBindShowLoadingPanel(this MainFormContextCommunication c, object receiver, Func<string, Task> cb)
    {
        if (c.OnShowLoadingPanel.HasDelegate)
        {
            LogAndTraceHelper.LogWarn("OnShowLoadingPanel wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        c.OnShowLoadingPanel = EventCallback.Factory.Create(receiver, cb);
    }
    public static void CheckBindHideLoadingPanel(this MainFormContextCommunication c, object receiver, Func<Task> cb)
    {
        if (c.OnHideLoadingPanel.HasDelegate)
        {
            LogAndTraceHelper.LogWarn("OnHideLoadingPanel wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        c.OnHideLoadingPanel = EventCallback.Factory.Create(receiver, cb);
    }

    public static void CheckBindAsyncActionMessageFromWinForms(this MainFormContextCommunication c, object receiver, Func<AsyncActionMessageFromWinFormsModel, Task> cb)
    {
        if (c.OnAsyncActionMessageFromWinForms.HasDelegate)
        {
            LogAndTraceHelper.LogWarn("OnAsyncActionMessageFromWinForms wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        c.OnAsyncActionMessageFromWinForms = EventCallback.Factory.Create(receiver, cb);
    }

    /// <summary>
    /// Unlike most binders, a second binding throws here, so the window-side handler can be bound
    /// only once per context.
    /// </summary>
    public static void CheckBindMessageFromBlazor(this MainFormContextCommunication c, object receiver, Func<MessageFromBlazorModel, Task> cb)
    {
        if (c.OnMessageFromBlazor.HasDelegate)
        {
            throw new InvalidOperationException("OnMessageFromBlazor wurde bereits gebunden.");
        }
        c.OnMessageFromBlazor = EventCallback.Factory.Create(receiver, cb);
    }

    public static void CheckBindMessageFromJavaScript(this MainFormContextCommunication c, object receiver, Func<MessageFromJavaScriptModel, Task> cb)
    {
        if (c.OnMessageFromJavaScript.HasDelegate)
        {
            LogAndTraceHelper.LogWarn("OnMessageFromJavaScript wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        c.OnMessageFromJavaScript = EventCallback.Factory.Create(receiver, cb);
    }

    /// <summary>
    /// Plain delegates have no HasDelegate, so binding is detected by a null check; a second
    /// binding throws, as for OnMessageFromBlazor.
    /// </summary>
    public static void CheckBindNonVisualCommunicationWebApiCall(this MainFormContextCommunication c, Func<string, object?, Task<object?>> cb)
    {
        if (c.OnNonVisualCommunicationWebApiCall != null)
        {
            throw new InvalidOperationException("OnNonVisualCommunicationWebApiCall wurde bereits gebunden.");
        }
        c.OnNonVisualCommunicationWebApiCall = cb;
    }

    /// <summary>
    /// Rebinds with a warning, like the EventCallback binders, because a page reload sets it again.
    /// </summary>
    public static void CheckBindNotifyBlazorWebApiCall(this MainFormContextCommunication c, Func<string, object?, Task> cb)
    {
        if (c.OnNotifyBlazorWebApiCall != null)
        {
            LogAndTraceHelper.LogWarn("OnNotifyBlazorWebApiCall wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        c.OnNotifyBlazorWebApiCall = cb;
    }

    public static void CheckBindGetPageTreeSelectedPageID(this MainFormContextCommunication c, Func<int?> cb)
    {
        if (c.OnGetPageTreeSelectedPageID != null)
        {
            LogAndTraceHelper.LogWarn("OnGetPageTreeSelectedPageID wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        c.OnGetPageTreeSelectedPageID = cb;
    }

    public static void CheckBindGetPageTreeSelectedProjectFolderID(this MainFormContextCommunication c, Func<int?> cb)
    {
        if (c.OnGetPageTreeSelectedProjectFolderID != null)
        {
            LogAndTraceHelper.LogWarn("OnGetPageTreeSelectedProjectFolderID wurde bereits gebunden. Ignoriere und binde neu. Diese Warnung kann bei einem Reload der Browser-Seite auftreten.");
        }
        c.OnGetPageTreeSelectedProjectFolderID = cb;
    }
}
