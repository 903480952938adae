using System;
using NorvoFen.RuntimeGui.ExtendedCefWebBrowser;
using NorvoFen.Main.Main.RightPreviewing.Helper;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlCefSharp.AppCommand;
/*
The App command can be used to call commands defined in NorvoFen. If the commands require parameters, they need to follow after a dash (/):

<a href="app:SpotlightBuilding">Baumänner einblenden</a>
<a href="app:SpotlightPolitics">Krisenpolitik einblenden</a>

<a href="app:GotoPage/54">Erster Generator</a>
<a href="app:GotoPage/75">Zweiter Generator</a>

The parameters are optional, but this depends on the command and its definition.
*/

/// <summary>
/// NorvoFen can hook into Navigation "app:AppCommand/Parameter"
/// Used best by href="app:AppCommand/Parameter" (should be that what the native CefSharp implementation supports).
/// </summary>
public static class MainAppCommandCentral
{
    private const string SchemeName = "app";

    private static readonly object TypeLock = new();
    public static event AppCommandEventHandler? StaticAppCommand;

    /// <summary>
    /// The check is case-sensitive and uses the current culture, so "App:" is not recognized.
    /// </summary>
    private static bool isAppCommandUrl(string url)
    {
        return url.StartsWith($"{SchemeName}:");
    }

    /// <summary>
    /// Returns true as soon as the URL starts with "app:". The command itself runs later on the
    /// idle queue. new Uri throws on a malformed URL.
    /// </summary>
    public static bool CheckDoHandleAppCommand(string url, Action<AppCommandEventArgs>? additionalHandler)
    {
        if (isAppCommandUrl(url))
        {
            var uri = new Uri(url);
            doHandleAppCommand(uri, additionalHandler);
            return true;
        }

        return false;
    }

    public static void doHandleAppCommand(Uri url, Action<AppCommandEventArgs>? additionalHandler)
    {
        // Runs deferred through the idle dispatcher. The additional handler goes first and can
        // mark the command as handled, which stops the static event.
        IdleQueueWebViewDispatcher.DoRunAction(() =>
        {
            var e = new AppCommandEventArgs(url);
            additionalHandler?.Invoke(e);
            if (!e.Handled)
            {
                // The lock serializes raising the static event, so its handlers never run
                // concurrently with each other.
                lock (TypeLock)
                {
                    StaticAppCommand?.Invoke(null, e);
                }
            }
        });
    }
}
