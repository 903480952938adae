using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.App;

// The Lazy<T> documentation mentions that from version 4 on, all public and 
// protected members of Lazy<T> are thread-safe and may be used concurrently 
// from multiple threads. 
// Singleton created like explained here: 
// http://msdn.microsoft.com/en-us/library/system.lazy.aspx
// This code is thread-safe.

#pragma warning disable CA1031 // Do not catch general exception types
#pragma warning disable CA1848
#pragma warning disable CA1031
#pragma warning disable SYSLIB0014

internal sealed class WebFontsGuiController : IBackendServerCaller, IWebFontsProvider
{
    // ---------------------------
    // class members
    // ---------------------------

    // This syntax hides the Lazy<T> enhancements you have to see to understand.
    private static readonly Lazy<WebFontsGuiController> LazyInstance = new(() => new WebFontsGuiController());

    /// <summary>
    /// Accesses the singleton instance.
    /// </summary>
    public static WebFontsGuiController Instance
    {
        get
        {
            return LazyInstance.Value;
        }
    }



    // ---------------------------
    // members of IBackendServerCaller
    // ---------------------------

    IEnumerable<Tuple<string, object>> IBackendServerCaller.CallServer(IEnumerable<Tuple<string, object>>? information, bool allowOffline)
    {
        // A null information sequence sends a request whose Values array is null rather than
        // empty.
        ServiceReferenceMiscHelper.CallResult result = WebAccess.WebServiceManager.Current.MiscHelperWS.Call(new()
        {
            Values = information?.Select(i => new ServiceReferenceMiscHelper.ObjectValue { Key = i.Item1, Value = i.Item2 })
                         .ToArray(),
        });

        // A null result or null Values yields null, not an empty sequence; callers must check for
        // null.
        if (result == null)
        {
            return null;
        }

        var m = result.Values;
        // The select is deferred, so the tuples are built only when the caller enumerates them.
        return m == null ? null : m.Select(v => new Tuple<string, object>(v.Key, v.Value));
    }

    byte[] IBackendServerCaller.DirectDownloadData(string url, string userAgent)
    {
        // The client is disposed when the method returns, after the download has completed.
        using var wc = WebAccess.WebServiceManager.Current.NewWebClient();

        Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogInfo("Downloading from URL „" + url + "“.");
        // The user agent is set per request because a new client is created on every call.
        wc.Headers.Add("user-agent", userAgent);
        // The call blocks until all bytes are read; network failures propagate to the caller as
        // exceptions.
        return ((System.Net.WebClient)wc).DownloadData(url);
    }

    /// <summary>
    /// Always reports online, so callers never take an offline path based on this flag.
    /// </summary>
    bool IBackendServerCaller.IsOnline
    {
        get
        {
            return true;
        }
    }



    // ---------------------------
    // properties for internal use
    // ---------------------------

    private RuntimeBusinessLogic.Layouts.Fonts.Core.WebFontsBusinessController wfc
    {
        get
        {
            // Created on first use with this instance as the server caller; the null check is not
            // synchronized, so concurrent first calls may build more than one controller.
            return _wfc ??= new RuntimeBusinessLogic.Layouts.Fonts.Core.WebFontsBusinessController(new AdditionalClientSettingsEnvironment(),
                                                                                                  TaskBarBuddyHost.Current,
                                                                                                  this);
        }
    }

    private RuntimeBusinessLogic.Layouts.Fonts.Core.WebFontsBusinessController? _wfc;

    // ---------------------------
    // public properties
    // ---------------------------

    public IEnumerable<RuntimeBusinessLogic.Layouts.Fonts.Google.GoogleFontModel> AllFonts
    {
        get
        {
            return wfc.AllFonts;
        }
    }
}
