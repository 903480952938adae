/*
 * Web server that serves layout previews for the layout editor. SetLayoutPreviewBaseFolderPath
 * registers a PreviewContext (project, layout, variant and folder paths) under a preview token.
 * URLs of the form /layout-editor/{token}/... are mapped back to that context, and requests
 * without a known token fall back to the most recently registered context. The nested module sends
 * each request by path prefix to a folder, triggers on-demand page and asset generation, and sends
 * the file either through Apache or directly. HTML and CSS are rewritten on the way out.
 */
using HttpServer;
using HttpServer.HttpModules;
using HttpServer.Sessions;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;
using System.Threading;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.InternalWebServer;
using NorvoFen.Main.Preview.InternalWebServer.ApacheWebserver;
using NorvoFen.Main.Preview.InternalWebServer.Generators;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeWebServer.ExtendedWebServer;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Webserver;

using Layout = NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout;

public sealed partial class LayoutPreviewWebServer : WebServer
{
    /// <summary>
    /// Fallback context for requests whose URL carries no registered token; it is set on every
    /// registration.
    /// </summary>
    private PreviewContext? _latestPreviewContext;
    /// <summary>
    /// Guards both _previewContexts and _latestPreviewContext so a reader always sees them change
    /// together.
    /// </summary>
    private readonly Lock _previewContextsSyncRoot = new();
    /// <summary>
    /// Keyed by preview token; tokens compare case-insensitively, and registering an existing token
    /// replaces its context.
    /// </summary>
    private readonly Dictionary<string, PreviewContext> _previewContexts = new(StringComparer.OrdinalIgnoreCase);

    public LayoutPreviewWebServer()
       : base("Layout")
    {
    }

    public string LayoutPreviewBaseUrl
    {
        get
        {
            return CoreBaseFullAbsoluteUrl + "layout-editor/";
        }
    }

    protected override HttpModule CreateModule()
    {
        return new LayoutPreviewWebServerModule(this);
    }

    /// <summary>
    /// Resolves the inline-editing and layout-editing folders for the layout from the host's folder
    /// storage and stores everything as one context. It returns the token to build preview URLs
    /// from. Without a token a new GUID in "N" format (32 hex digits, no hyphens) is used.
    /// </summary>
    public string SetLayoutPreviewBaseFolderPath(WebProject project, Layout layout, LayoutVariant variant, string layoutPreviewBaseFolderPath, string webOutputMediaFolder, string? previewToken = null)
    {
        string inlineEditingFolder = layout.GetInlineEditingFolder(((IGlobalFolderEnvironment)MainHost.Instance).FolderStorageManager.InlineEditingFolder).FullName;
        string layoutEditingFolder = layout.GetLayoutEditingFolder(((IGlobalFolderEnvironment)MainHost.Instance).FolderStorageManager.LayoutEditingFolder).FullName;
        previewToken = previewToken ?? Guid.NewGuid().ToString("N");

        PreviewContext context = new PreviewContext(previewToken, project, layout, variant, layoutPreviewBaseFolderPath, layoutEditingFolder, webOutputMediaFolder, inlineEditingFolder);
        lock (_previewContextsSyncRoot)
        {
            _previewContexts[previewToken] = context;
            _latestPreviewContext = context;
        }

        return previewToken;
    }

    /// <summary>
    /// Finds the context whose token is the whole of requestedRemainder or its first path
    /// segment(s), and prefers the longest matching token. Example: "abc123/index.html" with token
    /// "abc123" gives remainder "index.html", and "abc123" alone gives an empty remainder. Token
    /// "abc" does not match "abc123/…" because a match needs the exact string or the token followed
    /// by "/".
    /// </summary>
    private bool TryResolvePreviewContext(string requestedRemainder, [NotNullWhen(true)] out PreviewContext? context, out string contextRemainder)
    {
        using (_previewContextsSyncRoot.EnterScope())
        {
            // Starting at an empty string means the first non-empty matching token always wins,
            // and an empty token can never match.
            string? matchedPreviewToken = string.Empty;
            context = null;
            contextRemainder = requestedRemainder;

            foreach (PreviewContext candidate in _previewContexts.Values)
            {
                string candidatePreviewToken = candidate.PreviewToken;
                bool matches = requestedRemainder.Equals(candidatePreviewToken, StringComparison.OrdinalIgnoreCase)
                   || requestedRemainder.StartsWith(candidatePreviewToken + "/", StringComparison.OrdinalIgnoreCase);

                if (matches && candidatePreviewToken.Length > matchedPreviewToken?.Length)
                {
                    matchedPreviewToken = candidatePreviewToken;
                    context = candidate;
                    contextRemainder = requestedRemainder.Length == candidatePreviewToken.Length
                       ? string.Empty
                       : requestedRemainder.Substring(candidatePreviewToken.Length + 1);
                }
            }

            return context != null;
        }
    }

    private PreviewContext? GetLatestPreviewContext()
    {
        using (_previewContextsSyncRoot.EnterScope())
        {
            return _latestPreviewContext;
        }
    }

    /// <summary>
    /// Example: token "t1" gives LayoutPreviewBaseUrl + "t1/_zp-preview-health". Process strips the
    /// token and answers such a request with "OK".
    /// </summary>
    public string MakePreviewHealthUrl(string previewToken)
    {
        return ZspPathHelper.CombineVirtual(LayoutPreviewBaseUrl, previewToken + "/_zp-preview-health");
    }

    public string MakeGetFileUrl(FileInfo filePath)
    {
        return MakeGetFileUrl(filePath.FullName);
    }

    /// <summary>
    /// The encoded path is later decoded by the /get-file branch of Process through ResolveUriEx.
    /// </summary>
    public string MakeGetFileUrl(string filePath)
    {
        string encodedFilePath = ProducerPathHelper.EncodePreviewWebServerFilePath(filePath);
        return CoreBaseFullAbsoluteUrl + "get-file/" + encodedFilePath;
    }

    private sealed record PreviewContext(string PreviewToken, WebProject Project, Layout Layout, LayoutVariant Variant, string LayoutPreviewBaseFolderPath, string LayoutEditingBaseFolderPath, string WebOutputMediaFolder, string InlineEditingBaseFolderPath);

    private sealed partial class LayoutPreviewWebServerModule : MyHttpModule
    {
        private LayoutPreviewWebServer _server;

        /// <summary>
        /// Branch order matters: the media and assets branches share the /layout-editor prefix with
        /// the general /layout-editor branch and must be checked before it. previewContext is null
        /// only when no context has ever been registered, because unresolved URLs fall back to the
        /// latest context.
        /// </summary>
        public override bool Process(IHttpRequest request, IHttpResponse response, IHttpSession session)
        {
            string? urlAbsolute = request.Uri.AbsolutePath;
            PreviewContext? previewContext = TryResolvePreviewContext(urlAbsolute, out string? effectiveUrlAbsolute);
            // Computed once from the token-stripped path, so on-demand generators see the same URL
            // whether or not the request carried a token.
            Uri uriForGeneration = GetUriForGeneration();

            // Also answers when the URL has no token, as long as any context exists.
            if (previewContext != null && effectiveUrlAbsolute.Equals("/layout-editor/_zp-preview-health", StringComparison.OrdinalIgnoreCase))
            {
                SendText(response, "OK", HttpStatusCode.OK);
                return true;
            }

            var resourceBase = GetCleanResourceBase(effectiveUrlAbsolute);

            // Font requests under a media base skip this branch and fall through to the general
            // /layout-editor branch.
            if (previewContext != null && resourceBase != null && !effectiveUrlAbsolute.StartsWith(resourceBase + "/fonts", StringComparison.OrdinalIgnoreCase))
            {
                // Media paths resolve against the context's web output media folder, using the
                // part of the path after the matched base.
                string? filePath = PreviewWebServer.ResolveUri(previewContext.WebOutputMediaFolder, CleanUriEnd(RemoveUriStart(resourceBase, effectiveUrlAbsolute)));
                PreviewPageOnDemandGenerator.CheckGeneratePage(filePath, uriForGeneration, true);
                PreviewBundleOrAssetOnDemandGenerator.CheckGenerateBundleOrCopyAsset(filePath, uriForGeneration, true);
                // The parent of the media folder is passed as the output root for the reroute.
                filePath = PreviewWebServer.CheckRerouteInternalPreviewFilePathToContentFilePath(previewContext.Project, new DirectoryInfo(previewContext.WebOutputMediaFolder).Parent.FullName, filePath);
                SendResponse(filePath);
                return true;
            }

            // These prefix checks use the default StartsWith, so they are case-sensitive, unlike
            // the health and media checks.
            if (previewContext != null && effectiveUrlAbsolute.StartsWith("/layout-editor/assets"))
            {
                string? filePath = PreviewWebServer.ResolveUri(previewContext.LayoutPreviewBaseFolderPath, CleanUriEnd(RemoveUriStart("/layout-editor", effectiveUrlAbsolute)));
                string? filename = ZspPathHelper.GetFileNameFromFilePath(filePath);
                // Only the file name is used, so a file of the same name in the variant's assets
                // folder wins regardless of the requested subfolder.
                var repositionedFile = previewContext.Variant.AssetsFolderPath.CombineFile(filename);
                if (repositionedFile.Exists)
                {
                    filePath = repositionedFile.FullName;
                }

                PreviewPageOnDemandGenerator.CheckGeneratePage(filePath, uriForGeneration, true);
                PreviewBundleOrAssetOnDemandGenerator.CheckGenerateBundleOrCopyAsset(filePath, uriForGeneration, true);
                SendResponse(filePath);
                return true;
            }

            // Tests the raw request path rather than the token-stripped one, and passes the
            // original request URI to the generators.
            if (previewContext != null && urlAbsolute.StartsWith("/assets"))
            {
                string? filePath = PreviewWebServer.ResolveUri(previewContext.LayoutPreviewBaseFolderPath, CleanUriEnd(RemoveUriStart("/", urlAbsolute)));
                string? filename = ZspPathHelper.GetFileNameFromFilePath(filePath);
                var repositionedFile = previewContext.Variant.AssetsFolderPath.CombineFile(filename);
                if (repositionedFile.Exists)
                {
                    filePath = repositionedFile.FullName;
                }

                PreviewPageOnDemandGenerator.CheckGeneratePage(filePath, request.Uri, true);
                PreviewBundleOrAssetOnDemandGenerator.CheckGenerateBundleOrCopyAsset(filePath, request.Uri, true);
                SendResponse(filePath);
                return true;
            }

            if (previewContext != null && effectiveUrlAbsolute.StartsWith("/layout-editor"))
            {
                string? filePath = PreviewWebServer.ResolveUri(previewContext.LayoutPreviewBaseFolderPath, CleanUriEnd(RemoveUriStart("/layout-editor", effectiveUrlAbsolute)));
                PreviewPageOnDemandGenerator.CheckGeneratePage(filePath, uriForGeneration, true);
                PreviewBundleOrAssetOnDemandGenerator.CheckGenerateBundleOrCopyAsset(filePath, uriForGeneration, true);
                SendResponse(filePath);
                return true;
            }

            // Also uses the raw path, so a token after /layout-editing is not stripped.
            if (previewContext != null && urlAbsolute.StartsWith("/layout-editing"))
            {
                string? filePath = PreviewWebServer.ResolveUri(previewContext.LayoutEditingBaseFolderPath, CleanUriEnd(RemoveUriStart("/layout-editing", urlAbsolute)));
                PreviewWebServer.CheckSendFilePath(_server.InstanceName, request, response, filePath, false, ModifyHtml);
                return true;
            }

            // Answered with an empty 200 whether or not a context exists.
            if (urlAbsolute.StartsWith("/inline-editing"))
            {
                SendText(response, string.Empty, HttpStatusCode.OK);
                return true;
            }

            // Needs no context: the file path comes entirely from the encoded URL made by
            // MakeGetFileUrl.
            if (urlAbsolute.StartsWith("/get-file"))
            {
                string? filePath = PreviewWebServer.ResolveUriEx(CleanUriEnd(RemoveUriStart("/get-file", urlAbsolute)));
                PreviewWebServer.CheckSendFilePath(_server.InstanceName, request, response, filePath, false, ModifyHtml);
                return true;
            }

            return base.Process(request, response, session);

            // Leaves admin pages alone. The content type must equal "text/html" or "text/css"
            // exactly, so a value with a charset suffix passes through unchanged.
            string? ModifyHtml(string text, string contentType)
            {
                if (request.Uri.AbsolutePath.Contains("zps-admin"))
                {
                    return text;
                }

                switch (contentType)
                {
                    case "text/html":
                        text = PreviewHelper.RemoveUnwantedHtml(text);
                        text = LayoutPreviewHelper.InsertAdditionalHtml(text);
                        break;
                    case "text/css":
                        text = PreviewHelper.RemoveUnwantedCss(text);
                        break;
                    default:
                        break;
                }

                return text;
            }

            // Turns "/layout-editor/{token}/x" into "/layout-editor/x" and
            // "/layout-editor/{token}" into "/layout-editor/". Any other path stays as it is and
            // gets the latest context.
            PreviewContext? TryResolvePreviewContext(string requestedUrlAbsolute, out string normalizedUrlAbsolute)
            {
                normalizedUrlAbsolute = requestedUrlAbsolute;
                if (requestedUrlAbsolute.StartsWith("/layout-editor/", StringComparison.OrdinalIgnoreCase))
                {
                    string requestedRemainder = requestedUrlAbsolute.Substring("/layout-editor/".Length);
                    if (_server.TryResolvePreviewContext(requestedRemainder, out PreviewContext? context, out string remainder))
                    {
                        normalizedUrlAbsolute = string.IsNullOrEmpty(remainder) ? "/layout-editor/" : "/layout-editor/" + remainder;
                        return context;
                    }
                }

                return _server.GetLatestPreviewContext();
            }

            // Keeps scheme, host and query of the request and swaps in only the token-stripped
            // path.
            Uri GetUriForGeneration()
            {
                if (effectiveUrlAbsolute.Equals(urlAbsolute, StringComparison.OrdinalIgnoreCase))
                {
                    return request.Uri;
                }

                UriBuilder uriBuilder = new UriBuilder(request.Uri)
                {
                    Path = effectiveUrlAbsolute
                };
                return uriBuilder.Uri;
            }

            // Files that ApacheWebServerProcessController wants to handle are sent through Apache,
            // and all others are sent from disk, both with ModifyHtml applied.
            void SendResponse(string filePath)
            {
                if (ApacheWebServerProcessController.WantUseFor(filePath))
                {
                    PreviewWebServer.CheckSendThroughApache(_server.InstanceName, request, response, filePath, ModifyHtml);
                }
                else
                {
                    PreviewWebServer.CheckSendFilePath(_server.InstanceName, request, response, filePath, true, ModifyHtml);
                }
            }
        }

        /// <summary>
        /// Returns the matched prefix literal rather than the request's own casing. Example:
        /// "/layout-editor/media/a.png" yields "/layout-editor/media", and a path outside both
        /// prefixes yields null.
        /// </summary>
        internal static string? GetCleanResourceBase(string urlAbsolute)
        {
            foreach (string candidate in new[] { "/layout-editor/preview/media", "/layout-editor/media" })
            {
                if (urlAbsolute.StartsWith(candidate, StringComparison.OrdinalIgnoreCase))
                {
                    return candidate;
                }
            }

            return null;
        }
    }
}
