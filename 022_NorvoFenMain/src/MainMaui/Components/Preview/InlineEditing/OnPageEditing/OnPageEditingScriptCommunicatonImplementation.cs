/*
 * Holds the owner form and browser used by the on-page editing methods and implements
 * IBackendServerCaller, through which the web font business logic reaches the server. CallServer
 * checks connectivity first: with allowOffline an unreachable server yields an empty answer,
 * otherwise a failed check throws with the given message. Server calls and downloads run inside
 * ProxyProtect with the active form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App.AdditionalClientSettings;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing;

/// <summary>
/// Implementierung des <see cref="NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core.IBackendServerCaller"/>-Interfaces
/// sowie der Aufrufe, die aus dem On-Page-Editing der Vorschau kommen.
/// </summary>
internal sealed partial class OnPageEditingScriptCommunicatonImplementation : IBackendServerCaller
{
    private readonly MauiMainForm _owner;
    private readonly WebView2 _browser;
    /// <summary>
    /// The same object as _owner, typed as Control for FormHelper and for dialog owners.
    /// </summary>
    private readonly Control _ownerControl;

    public OnPageEditingScriptCommunicatonImplementation(MauiMainForm owner, WebView2 _browser)
    {
        _owner = owner;
        this._browser = _browser;
        _ownerControl = _owner;
    }

    /// <summary>
    /// Forces the font list to load through this caller and logs how many fonts were found.
    /// </summary>
    public void EnsureWebFonts()
    {
        var allFonts = new WebFontsBusinessController(new AdditionalClientSettingsEnvironment(), MainHost.Instance, this).AllFonts;
        LogAndTraceHelper.LogInfo($"{allFonts.Count()} web fonts found.");
    }

    private static WebProject Project
    {
        get { return MainHost.Instance.Project; }
    }

    #region IBackendServerCaller Members

    /// <summary>
    /// Key/value tuples are converted to service values and the answer is converted back. Null
    /// information sends null Values, and a missing result or missing values returns an empty
    /// sequence.
    /// </summary>
    IEnumerable<Tuple<string, object>> IBackendServerCaller.CallServer(IEnumerable<Tuple<string, object>> information, bool allowOffline)
    {
        ServiceReferenceMiscHelper.CallResult result = null;

        if (allowOffline)
        {
            if (!InternetConnectionChecker.IsZetaWebServerAvailable(false, true)) return Array.Empty<Tuple<string, object>>();
        }
        else
        {
            InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(
                "Für den Download der Webfonts-Liste müssen Sie mit dem Internet verbunden sein.", true, false);
        }

        ProxyProtect.DoProxyProtect(WebServiceManager.Current.MiscHelperWS, MainHost.GetIntelligentActiveForm(), () =>
        {
            var values = information?.Select(i => new ServiceReferenceMiscHelper.ObjectValue { Key = i.Item1, Value = i.Item2 }).ToArray();
            result = WebServiceManager.Current.MiscHelperWS.Call(new ServiceReferenceMiscHelper.CallInformation { Values = values });
        });

        return result?.Values?.Select(v => new Tuple<string, object>(v.Key, v.Value)) ?? Array.Empty<Tuple<string, object>>();
    }

    /// <summary>
    /// Downloads the URL with the given user-agent header inside ProxyProtect and returns the
    /// bytes.
    /// </summary>
    byte[] IBackendServerCaller.DirectDownloadData(string url, string userAgent)
    {
        byte[] result = null;

        ProxyProtect.DoProxyProtect(WebServiceManager.Current.MiscHelperWS, MainHost.GetIntelligentActiveForm(), () =>
        {
            using (var control = WebServiceManager.Current.NewWebClient())
            {
                LogAndTraceHelper.LogInfo("Downloading from URL „" + url + "“.");
                control.Headers.Add("user-agent", userAgent);
                result = control.DownloadData(url);
            }
        });

        return result;
    }

    /// <summary>
    /// Checked anew on every read, with no caching.
    /// </summary>
    bool IBackendServerCaller.IsOnline
    {
        get { return InternetConnectionChecker.IsZetaWebServerAvailable(false, true); }
    }

    #endregion
}
