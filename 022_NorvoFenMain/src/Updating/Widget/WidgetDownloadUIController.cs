/*
 * Runs the widget download for a single widget, identified either by its folder or by a loaded
 * article style. Both CheckDownloadWidget overloads check connectivity and the proxy, then build a
 * one-entry request with the matching getDownloadInfoOne overload. They send it through
 * WidgetRestAccess and pass the results to WidgetDownloadController.ProcessResults, queuing a
 * rebuild when the server asks for one. Unlike the bulk path, neither overload raises an error for
 * forbidden widgets or reports whether anything was installed.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.Updating.Cumulated;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.Layouts;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;

using FolderScope = NorvoFen.RuntimeBusinessLogic.Layouts.Scopes.FolderScope;

namespace NorvoFen.Main.Updating.Widget;

internal sealed class WidgetDownloadUIController : ISingleWidgetDownloadProcessImplementer
{
    /// <summary>
    /// The server is contacted only when the folder's widget is incomplete; a complete widget is
    /// left as it is. There is no progress callback here, so only the two direct cancellation
    /// checks apply.
    /// </summary>
    public void CheckDownloadWidget(WebProject webProject, DirectoryInfo articleStyleFolderPath, Cancelable cancelable)
    {
        if (webProject == null)
            throw new ArgumentNullException(nameof(webProject));
        if (IncompleteArticleStyleHelper.IsArticleStyleIncomplete(articleStyleFolderPath))
        {
            bool connected = InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
                "Für den Widgets-Download müssen Sie mit dem Internet verbunden sein.",
                false, false);
            // A missing connection ends the call without any error or result.
            if (!connected)
                return;
            ProxyEnsurer.EnsureProxyConnected("Für den Widgets-Download müssen Sie mit dem Internet verbunden sein.",
                                              true);
            OnlineWidgetLibraryDownloadWidgetInformation checkInfo = getDownloadInfoOne(articleStyleFolderPath);
            CancelHelper.CheckThrowCancel(cancelable);
            WidgetRestAccess restAccess = new WidgetRestAccess();
            OnlineWidgetLibraryDownloadWidgetResult result = restAccess.CheckDownloadWidgets(checkInfo);
            CancelHelper.CheckThrowCancel(cancelable);
            // someForbidden and any are discarded; only the rebuild flag affects what follows.
            if (result.WidgetResults is { Length: > 0 })
            {
                WhatHappenedUpdateInfo whatHappened = new WhatHappenedUpdateInfo();
                WidgetDownloadController.ProcessResults(cancelable, webProject.Context?.GlobalFolderEnvironment,
                                                        result.AdditionalInfos, result.WidgetResults,
                                                        out bool someForbidden, out bool any, out bool mustRebuildWebsite,
                                                        whatHappened, webProject);
                whatHappened.LogAll();
                if (mustRebuildWebsite)
                {
                    WidgetDownloadController.NotifyNeedRebuildWebsite("Notifying to need rebuild website after widget downloading.");
                }
            }
        }
    }

    /// <summary>
    /// force skips the incompleteness check, so the request is sent for a complete style as well.
    /// progressAction, if given, runs after the request is built and after the server reply, each
    /// time right after a cancellation check.
    /// </summary>
    public void CheckDownloadWidget(WebProject webProject, WebArticleStyle articleStyle, 
                                    Cancelable cancelable = null, Action progressAction = null, 
                                    bool force = false)
    {
        if (webProject == null)
            throw new ArgumentNullException(nameof(webProject));
        if (force || IncompleteArticleStyleHelper.IsArticleStyleIncomplete(articleStyle))
        {
            bool connected = InternetConnectionCheckerHelper.CheckOrThrowIfNotConnected(
                "Für den Widgets-Download müssen Sie mit dem Internet verbunden sein.",
                false, false);
            if (!connected)
                return;
            ProxyEnsurer.EnsureProxyConnected("Für den Widgets-Download müssen Sie mit dem Internet verbunden sein.",
                                              true);
            OnlineWidgetLibraryDownloadWidgetInformation checkInfo = getDownloadInfoOne(articleStyle);
            CancelHelper.CheckThrowCancel(cancelable);
            progressAction?.Invoke();
            WidgetRestAccess restAccess = new WidgetRestAccess();
            OnlineWidgetLibraryDownloadWidgetResult result = restAccess.CheckDownloadWidgets(checkInfo);
            CancelHelper.CheckThrowCancel(cancelable);
            progressAction?.Invoke();
            if (result.WidgetResults is { Length: > 0 })
            {
                WhatHappenedUpdateInfo whatHappened = new WhatHappenedUpdateInfo();
                WidgetDownloadController.ProcessResults(cancelable, webProject.Context?.GlobalFolderEnvironment,
                                                        result.AdditionalInfos, result.WidgetResults,
                                                        out bool someForbidden, out bool any, out bool mustRebuildWebsite,
                                                        whatHappened, webProject);
                whatHappened.LogAll();
                if (mustRebuildWebsite)
                {
                    WidgetDownloadController.NotifyNeedRebuildWebsite("Notifying to need rebuild website after widget downloading.");
                }
            }
        }
    }

    #region getDownloadInfoOne()

    private static OnlineWidgetLibraryDownloadWidgetInformation getDownloadInfoOne(DirectoryInfo articleStyleFolderPath)
    {
        FileInfo widgetFile = articleStyleFolderPath.CombineFile("widget.json");
        if (widgetFile is { Exists: true })
        {
            string json = widgetFile.ReadAllText();
            JObject jsonContent = null;
            // Parsing runs inside JsonReadProtector with the file and its text. jsonContent is
            // assigned only if JObject.Parse succeeds inside the callback.
            JsonReadProtector.Protect(widgetFile, json, () => { jsonContent = JObject.Parse(json); });
            Version haveVersion = null;
            JToken settings = jsonContent?["settings"];
            if (settings != null)
            {
                string versionRaw = settings["version"].ValueLazy<string>(null);
                // A version that cannot be parsed, such as "2", falls back to 1.0.0.0. An
                // empty version becomes 0.0.
                haveVersion = string.IsNullOrEmpty(versionRaw) ? new Version() : (Version.TryParse(versionRaw, out Version parsedVersion) ? parsedVersion : null);
            }

            OnlineWidgetLibraryDownloadWidgetInformation checkInfo = new OnlineWidgetLibraryDownloadWidgetInformation
            {
                EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo9(),
                WidgetInfos = new[]
                    { new OnlineWidgetLibrarySingleWidgetInfo
                        {
                            // Example: settings.version 2.3.1 is sent as 2.3.1, while a file
                            // without a settings node sends 1.0.0.0.
                            HaveWidgetVersionNumber = (haveVersion ?? new Version(1, 0, 0, 0)).ToString(),
                            IsIncomplete = IncompleteArticleStyleHelper.IsArticleStyleIncomplete(articleStyleFolderPath),
                            WidgetFolderName = ZspPathHelper.GetDirectoryNameOnlyFromFilePath(articleStyleFolderPath.FullName),
                            WidgetID = string.Empty
                        }
                    }
            };
            return checkInfo;
        }
        else
        {
            OnlineWidgetLibraryDownloadWidgetInformation checkInfo = new OnlineWidgetLibraryDownloadWidgetInformation
            {
                EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo9(),
                WidgetInfos = new []
                    { new OnlineWidgetLibrarySingleWidgetInfo
                        {
                            HaveWidgetVersionNumber = new Version(1, 0, 0, 0).ToString(),
                            IsIncomplete = true,
                            WidgetFolderName = ZspPathHelper.GetDirectoryNameOnlyFromFilePath(articleStyleFolderPath.FullName),
                            WidgetID = string.Empty
                        }
                    }
            };
            return checkInfo;
        }
    }

    /// <summary>
    /// Uses the version already loaded on the style instead of reading widget.json. The folder name
    /// is the last directory of the path the style was loaded from.
    /// </summary>
    private static OnlineWidgetLibraryDownloadWidgetInformation getDownloadInfoOne(WebArticleStyle articleStyle)
    {
        OnlineWidgetLibraryDownloadWidgetInformation checkInfo = new OnlineWidgetLibraryDownloadWidgetInformation
        {
            EnvironmentInfo = WebServiceHelper.GetEnvironmentInfo9(),
            WidgetInfos = new[]
                { new OnlineWidgetLibrarySingleWidgetInfo
                    {
                        HaveWidgetVersionNumber = articleStyle.Version.ToString(),
                        IsIncomplete = IncompleteArticleStyleHelper.IsArticleStyleIncomplete(articleStyle),
                        WidgetFolderName = ZspPathHelper.GetDirectoryNameOnlyFromFilePath(articleStyle.LoadedFromJsonFolderPath),
                        WidgetID = string.Empty
                    }
                }
        };
        return checkInfo;
    }

    #endregion
}
