/*
 * Exposes a COM-visible host object named bridge that pages in WebView2 frames can call to close
 * the notification dialog, open a link in the system browser or request the license dialog.
 * Dialogs register their URL's origin through RegisterActiveUrl and dispose the returned handle
 * when done. A lock-guarded count per origin keeps that origin active while any registration for
 * it is live. BindToFrame adds the one shared instance to a frame, limited to the currently active
 * origins, and calls from script are forwarded as static events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NorvoFen.CommonInterfaces;
using Microsoft.Web.WebView2.Core;

namespace NorvoFen.Main.WebNotifications.UI;

[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public sealed class WebNotificationWebDialogBridge
{
    private const string BridgeName = "bridge";

    /// <summary>
    /// Static, so every subscribed dialog component receives it, not only the one whose page made
    /// the call.
    /// </summary>
    public static event Action CloseRequested;

    public static event Action LicenseDialogRequested;

    public static IDisposable RegisterActiveUrl(string url)
    {
        var origin = getOrigin(url);

        // Unparseable or host-less URLs get a registration that does nothing on dispose, so
        // callers can always dispose the result.
        if (origin == null)
        {
            return new Registration(null);
        }

        lock (SyncRoot)
        {
            // A missing key leaves count at 0, so the first registration stores 1 and a second one
            // for the same origin stores 2.
            ActiveOrigins.TryGetValue(origin, out var count);
            ActiveOrigins[origin] = count + 1;
        }

        return new Registration(origin);
    }

    public static void BindToFrame(CoreWebView2Frame frame)
    {
        var origins = getActiveOrigins();

        // With no active origin nothing is bound, so no page can reach the bridge.
        if (origins.Length == 0)
        {
            return;
        }

        try
        {
            // Any earlier binding is removed first, with failures ignored, so the object is
            // re-added with the current origin list.
            try
            {
                frame.RemoveHostObjectFromScript(BridgeName);
            }
            catch
            {
            }

            // The origins argument limits which frame origins may reach the object from script.
            frame.AddHostObjectToScript(BridgeName, Instance, origins);
        }
        catch (Exception x)
        {
            x.LogWarn("WebNotification-Bridge konnte nicht an IFrame '" + frame.Name + "' gebunden werden.");
        }
    }

    [ComVisible(true)]
    public void Close()
    {
        CloseRequested?.Invoke();
    }

    [ComVisible(true)]
    public void OpenUrl(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            return;
        }

        // Only absolute http and https URLs are passed to the shell; anything else is dropped
        // without notice.
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) ||
            (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
        {
            return;
        }

        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uri.AbsoluteUri)
        {
            UseShellExecute = true,
        });
    }

    [ComVisible(true)]
    public void LicenseDialog()
    {
        LicenseDialogRequested?.Invoke();
    }

    private static string[] getActiveOrigins()
    {
        lock (SyncRoot)
        {
            return ActiveOrigins.Keys.ToArray();
        }
    }

    private static string getOrigin(string url)
    {
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
        {
            return null;
        }

        if (string.IsNullOrWhiteSpace(uri.Host))
        {
            return null;
        }

        // Keeps scheme, host and port and drops path, query and fragment; lookups in ActiveOrigins
        // ignore case.
        return uri.GetLeftPart(UriPartial.Authority);
    }

    private sealed class Registration : IDisposable
    {
        private string origin;
        private bool _disposed;

        public Registration(string origin)
        {
            this.origin = origin;
        }

        public void Dispose()
        {
            // A repeated Dispose does nothing, so each registration lowers the count at most once.
            if (_disposed || this.origin == null)
            {
                return;
            }

            _disposed = true;

            lock (SyncRoot)
            {
                if (!ActiveOrigins.TryGetValue(this.origin, out var count))
                {
                    return;
                }

                // The last registration removes the origin entirely, so getActiveOrigins stops
                // offering it to BindToFrame.
                if (count <= 1)
                {
                    ActiveOrigins.Remove(this.origin);
                    return;
                }

                ActiveOrigins[this.origin] = count - 1;
            }
        }
    }

    private static readonly object SyncRoot = new object();

    private static readonly Dictionary<string, int> ActiveOrigins =
        new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);

    private static readonly WebNotificationWebDialogBridge Instance = new WebNotificationWebDialogBridge();
}
