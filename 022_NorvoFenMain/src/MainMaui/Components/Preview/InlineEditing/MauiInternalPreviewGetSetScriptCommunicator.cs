/*
 * Routes named requests from the preview browser's script to handlers that read or change the
 * loaded web project, and returns each result to the script as a string. DispatchScriptCall turns
 * the payload into a JObject once and matches the message name against its own switch. Names it
 * does not know go to the time-planning, on-page-editing and caching communicators in that order,
 * and it returns null when none of them claims the name. Handlers reach the project through the
 * MainHost singleton, most do nothing unless the project is loaded, and booleans go back as "1" or
 * "0". Clipboard checks run on the main form's UI thread, and page rebuilds wait on a completion
 * callback with a timeout.
 */
using Blazored.Modal.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.StatusIndicator;
using NorvoFen.Main.Main.RightPreviewing.UrlHandling;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Edit;
using NorvoFen.Main.MainMaui.ContentOperations.Article.MoveUpDown;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Edit;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Edit;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Edit;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Clipboard;
using NorvoFen.Main.Clipboard.Ipc;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.Caching;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.OnPageEditing;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.TimePlanning;
using NorvoFen.Main.Updating.Cumulated;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Preview.InlineEditing;

/// <summary>
/// Keeps the main form, the modal service and the WebView2 control. Only the instance handlers and
/// the communicators that take over unknown messages use them; the static handlers work through
/// MainHost alone.
/// </summary>
public class MauiInternalPreviewGetSetScriptCommunicator
{
    private readonly MauiMainForm owner;

    private readonly IModalService modal;

    private readonly Microsoft.Web.WebView2.WinForms.WebView2 browser;

    /// <summary>
    /// Only stores the references. Handlers that need the selected page or the article-order
    /// controller use owner, while modal and browser are only passed to the communicators created
    /// for each unmatched message.
    /// </summary>
    public MauiInternalPreviewGetSetScriptCommunicator(MauiMainForm owner, IModalService modal, Microsoft.Web.WebView2.WinForms.WebView2 browser)
    {
        this.owner = owner;
        this.modal = modal;
        this.browser = browser;
    }

    /// <summary>
    /// JS/C# Interop control methods and associated object access shortcuts
    /// </summary> 
    private static WebProject Project
    {
        get
        {
            // Reads the singleton on every access and keeps no copy, so it always returns
            // whichever project MainHost holds at that moment.
            return NorvoFen.Main.AppHost.MainHost.Instance.Project;
        }
    }

    /// <summary>
    /// Dispatcher for both: communicate/get and communicate/set
    /// </summary>
    public async Task<string> DispatchScriptCall(string message, object data)
    {
        // The payload is converted once for every handler. Handlers that take a plain string
        // (pseudo cookie, global attribute, file name, online command) use data.ToString() instead
        // of this object.
        var json = NorvoFenJsonHelper.GetJObject(data);

        // The method is async but awaits only a task that is already complete, so every handler
        // below runs synchronously on the calling thread.
        await Task.CompletedTask;

        // Every case returns, so only names not listed here reach the delegated communicators
        // below. Commands that only perform an action return null to the script.
        switch (message)
        {
            case "canUI":
                // Frage, ob z.B. die Cut/Copy/Paste-Menü-Einträge aktiv sein dürfen.
                return makeBoolString(handleCanUI(json));

            case "getSkinName":
                return handleGetSkinName();

            case "getCurrentPageId":
                return handleGetCurrentPageId();

            case "getCurrentPageProperties":
                return handleGetCurrentPageProperties();

            case "isWireframeMode":
                return handleIsWireframeMode(json);

            case "getState":
                return handleGetState(json);

            case "isControlKeyPressed":
                return makeBoolString(handleIsControlKeyPressed());

            case "getParagraphColumnCssClass":
                return handleGetParagraphColumnCssClass(json);

            case "getHtmlFormFieldData":
                return handleGetHtmlFormFieldData(json);

            case "getArticleInlineCss":
                return handleGetArticleInlineCss(json);

            case "getParagraphColumnInlineCss":
                return handleGetParagraphColumnInlineCss(json);

            case "changeLayoutUI":
                handleChangeLayoutUI();
                return null;

            case "resetLayoutUI":
                handleResetLayoutUI();
                return null;

            case "markPageAsDirty":
                handleMarkPageAsDirty(json);
                return null;

            case "domReady":
                handleDomReady();
                return null;

            case "log":
                handleLog(json);
                return null;

            case "getMainWindowLeftTabIndex":
                return "0"; // Annahme: Aktuell unwichtig und nicht mehr implementiert.

            case "setParagraphColumnCssClass":
                handleSetParagraphColumnCssClass(json);
                return null;

            case "setHtmlFormFieldData":
                handleSetHtmlFormFieldData(json);
                return null;

            case "setParagraphColumnInlineCss":
                handleSetParagraphColumnInlineCss(json);
                return null;

            case "setArticleInlineCss":
                handleSetArticleInlineCss(json);
                return null;

            case "changeArticleOrder":
                return makeBoolString(handleChangeArticleOrder(json));

            case "rebuildCurrentPage":
                handleRebuildCurrentPage();
                return null;

            case "rebuildCurrentPageOutputIfNeeded":
                return handleRebuildCurrentPageOutputIfNeeded();

            case "getClipboardArticleId":
                return handleGetClipboardArticleID();

            case "getPseudoCookie":
                // Here the payload itself is the cookie name; a null payload stays null, and the
                // handler then returns null.
                return handleGetPseudoCookie(data != null ? data.ToString() : null);

            case "setPseudoCookie":
                handleSetPseudoCookie(json);
                return null;

            case "getGlobalAttribute":
                return handleGetGlobalAttribute(data != null ? data.ToString() : null);

            case "setGlobalAttribute":
                handleSetGlobalAttribute(json);
                return null;
            
            case "openExternalBrowser":
                handleOpenExternalBrowser(json);
                return null;

            case "openExternalPreview":
                handleOpenExternalPreview();
                return null;

            case "displayLocusEffectAt":
                handleDisplayLocusEffectAt(json);
                return null;

            case "makeValidFileName":
                return handleMakeValidFileName(data != null ? data.ToString() : null);

            case "openOnlineCommand":
                handleOpenOnlineCommand(data != null ? data.ToString() : null);
                return null;

            case "getPageNameForPage":
                return handleGetPageNameForPage(json);

            case "getPageInternalPreviewUrlForPage":
                return handleGetPageInternalPreviewUrlForPage(json);

            case "getImageOidForPath":
                return handleGetImageOidForPath(json);
        }

        // Each delegated communicator is created fresh for the call and reports through its bool
        // result whether it recognised the message. The first one to accept a name wins, so the
        // order of these checks matters if two of them know the same name.
        if (new MauiInternalPreviewTimePlanningScriptCommunicator(owner, browser).DispatchScriptCall(message, data, out var timePlanningResult))
        {
            return timePlanningResult;
        }

        if (new MauiInternalPreviewPageEditingScriptCommunicator(owner, modal, browser).DispatchScriptCall(message, data, out var onPageEditingResult))
        {
            return onPageEditingResult;
        }

        if (new MauiInternalPreviewCachingScriptCommunicator().DispatchScriptCall(message, data, out var cachingEditingResult))
        {
            return cachingEditingResult;
        }

        // Reached only when no switch case and no delegated communicator handled the message.
        return null;
    }

    private static string makeBoolString(bool b)
    {
        // Encodes booleans for the script: canUI, isControlKeyPressed, changeArticleOrder,
        // isWireframeMode and the "active" check in getState all answer with "1" or "0".
        return b ? "1" : "0";
    }

    private static string handleGetSkinName()
    {
        // Returns null when there is no current skin.
        return ProducerSkinManager.Instance.CurrentSkin?.InternalNameShort;
    }

    private string handleGetCurrentPageId()
    {
        // Returns null when the tree has no page selected, not an empty string.
        return owner.Context.PagesAndPreview.TreeCurrentPageId?.ToString();
    }

    private string handleGetCurrentPageProperties()
    {
        // With no page selected, 0 is passed on. getPageProperties then answers {"success":false}
        // if no page has that ID.
        var pageId = owner.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
        return getPageProperties(pageId);
    }

    private static string getPageProperties(int pageId)
    {
        // When the page is missing, the reply is only {"success":false} with no data member, so
        // the script must test success before it reads data.
        var page = Project.PageManager.GetPageByID(pageId);
        if (page == null)
        {
            return JsonConvert.SerializeObject(new
            {
                success = false,
            });
        }

        // Only virtualPath is used from this call; it becomes publishPath in the reply.
        BuildPublishCentral.MakePageExternalBrowserPreviewUrl(out var previewUrl, out var virtualPath, page);

        // The reply has the shape {success:true, data:{...}}. modifyDate uses the round-trip "O"
        // format with the invariant culture, so its text does not depend on the user's locale.
        var obj = new
        {
            success = true,
            data = new
            {
                id = page.ID,
                name = page.Name,

                title = page.Title,
                titleOrName = page.TitleOrName,
                description = page.Description,
                seoKeywords = page.SeoKeywords,

                publishPath = virtualPath,
                pathToRoot = new WebPageController(Project).GetPathToRoot(page),

                modifyDate = page.ModifyDate.ToString("O", CultureInfo.InvariantCulture),
                isVisible = page.IsVisible,
                isActive = page.IsActive,
            }
        };
        return JsonConvert.SerializeObject(obj);
    }

    private static string handleIsWireframeMode(JObject json)
    {
        var mainWindowHandler = new PreviewVisibilityHelper(MainHost.Instance.Project);
        // The answer depends only on the mode that PreviewVisibilityHelper reports for the current
        // project. The JSON argument plays no part.
        return makeBoolString(mainWindowHandler.Mode == MainWindowInlineEditingMode.WireframeMode);
    }

    private static string handleGetState(JObject json)
    {
        // With a missing payload, or a project that is absent, not loaded or empty, the reply is
        // an empty string, not "0". The script can tell this apart from a real false.
        if (json == null)
        {
            return string.Empty;
        }

        var webProject = MainHost.Instance.Project;
        if (webProject == null || !webProject.IsLoaded || webProject.IsEmpty)
        {
            return string.Empty;
        }

        var command = json.GetString("cmd");
        var itemArticleID = json.GetInt32("itemArticleID");

        switch (command)
        {
            // The only supported check. A missing article gives "0" through the null fallback.
            case "active":
                {
                    var article = webProject.ArticleManager.GetArticleByID(itemArticleID);
                    return makeBoolString(article?.IsActive ?? false);
                }

            default:
                // Any other cmd throws, and the exception leaves DispatchScriptCall to its caller.
                throw new ZpMainException($"Unknown command „{command}“ to check during 'get' JSON call.");
        }
    }

    private static bool handleIsControlKeyPressed()
    {
        // Reads the modifier state when the call arrives, not when the script event happened.
        return (Control.ModifierKeys & Keys.Control) == Keys.Control;
    }

    private static bool handleCanUI(JObject json)
    {
        // No payload, or a project that is absent, not loaded or empty, disables every menu entry.
        if (json == null)
        {
            return false;
        }

        var webProject = MainHost.Instance.Project;
        if (webProject == null || !webProject.IsLoaded || webProject.IsEmpty)
        {
            return false;
        }

        var command = json.GetString("cmd");
        var itemArticleID = json.GetInt32("itemArticleID");
        var itemPageID = json.GetInt32("itemPageID");

        // An ID of 0 or below means no article. For example, itemArticleID 0 makes cut, copy and
        // delete return false. The article is not looked up here, so for those three only the sign
        // of the ID counts.
        bool hasArticle = (itemArticleID > 0);

        switch (command)
        {
            case "cut":
                return hasArticle;

            case "copy":
                return hasArticle;

            case "paste":
                {
                    var hasElementToPaste = false;

                    // If there is no application context, hasElementToPaste stays false. The
                    // clipboard is read on the main form's UI thread, because WinForms clipboard
                    // access must run on an STA thread.
                    var applicationContext = MainHost.Instance.ApplicationContext;
                    if (applicationContext != null)
                    {
                        Zeta.VoyagerLibrary.Core.WinForms.Common.FormHelper.InvokeOnUiThread(applicationContext.MainForm, InvokeMode.Try, () =>
                        {
                            // Paste is enabled for any producer element on the clipboard, or for
                            // an image or text the paste controllers accept.
                            hasElementToPaste =
                                ProducerClipboard.IsArticleOnClipboard || ProducerClipboard.IsParagraphOnClipboard ||
                                ProducerClipboard.IsParagraphColumnOnClipboard || ProducerClipboard.IsContainerOnClipboard ||
                                ArticlePasteImageController.CanPasteImageFromClipboard ||
                                ArticlePasteTextController.CanPasteTextFromClipboard;
                        });
                    }

                    return hasElementToPaste;
                }

            case "paste-as-symlink":
                {
                    // Wird verwendet für 'Paste as symbolic Link', unterhalb von 'Paste'.
                    var hasElementToPaste = false;

                    var applicationContext = MainHost.Instance.ApplicationContext;
                    if (applicationContext != null)
                    {
                        Zeta.VoyagerLibrary.Core.WinForms.Common.FormHelper.InvokeOnUiThread(applicationContext.MainForm, InvokeMode.Try, () =>
                        {
                            // Same as paste, but image and text content do not count; only
                            // producer articles, paragraphs, columns and containers enable this
                            // entry.
                            hasElementToPaste =
                                ProducerClipboard.IsArticleOnClipboard || ProducerClipboard.IsParagraphOnClipboard ||
                                ProducerClipboard.IsParagraphColumnOnClipboard || ProducerClipboard.IsContainerOnClipboard;
                        });
                    }

                    return hasElementToPaste;
                }

            case "delete":
                return hasArticle;

            case "edit-page-values":
                {
                    // The cache key combines the method name, command, article ID and page ID, so
                    // each pair of IDs has its own cached answer.
                    var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID, itemPageID);
                    var resultFromCache = webProject.Context?.CachingEnvironment?.MemCacheManager?.GetData(key);
                    // The type pattern tells a cached false apart from a cache miss, which comes
                    // back as null, so a false result is also served from the cache.
                    if (resultFromCache is bool resultFromCacheAsBool)
                    {
                        return resultFromCacheAsBool;
                    }

                    bool result;
                    // The article ID takes precedence. With an article, the style of its page is
                    // checked; with only a page ID, that page is checked; with neither, the result
                    // is false.
                    if (itemArticleID > 0)
                    {
                        var article = webProject.ArticleManager.GetArticleByID(itemArticleID);
                        result = ((IDynamicDialogPartProvider)article?.Page)?.ArticleStyle != null;
                    }
                    else if (itemPageID > 0)
                    {
                        var page = webProject.PageManager.GetPageByID(itemPageID);
                        result = ((IDynamicDialogPartProvider)page)?.ArticleStyle != null;
                    }
                    else
                    {
                        result = false;
                    }

                    // Stores the computed value so the next identical request returns at the
                    // pattern check above.
                    webProject.Context.CachingEnvironment?.MemCacheManager.SetData(key, result);
                    return result;
                }

            case "edit-article":
                {
                    // The key for the edit checks leaves out the page ID, because these checks
                    // depend only on the article.
                    var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID);
                    var resultFromCache = webProject.Context.CachingEnvironment?.MemCacheManager.GetData(key);
                    if (resultFromCache is bool resultFromCacheAsBool)
                    {
                        return resultFromCacheAsBool;
                    }

                    // Without a positive ID no lookup happens, and CanEditArticle receives null.
                    var article = hasArticle ? webProject.ArticleManager.GetArticleByID(itemArticleID) : null;

                    var result = ArticleEditController.CanEditArticle(article, true);

                    webProject.Context.CachingEnvironment?.MemCacheManager.SetData(key, result);
                    return result;
                }

            case "edit-container":
                {
                    var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID);
                    var resultFromCache = webProject.Context.CachingEnvironment?.MemCacheManager.GetData(key);
                    if (resultFromCache is bool resultFromCacheAsBool)
                    {
                        return resultFromCacheAsBool;
                    }

                    var article = hasArticle ? webProject.ArticleManager.GetArticleByID(itemArticleID) : null;

                    // Asks about the article's container; a missing article passes null.
                    var result = ContainerEditController.CanEditContainer(article?.Container, true);

                    webProject.Context.CachingEnvironment?.MemCacheManager.SetData(key, result);
                    return result;
                }

            case "edit-paragraph":
                {
                    var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID);
                    var resultFromCache = webProject.Context.CachingEnvironment?.MemCacheManager.GetData(key);
                    if (resultFromCache is bool resultFromCacheAsBool)
                    {
                        return resultFromCacheAsBool;
                    }

                    var article = hasArticle ? webProject.ArticleManager.GetArticleByID(itemArticleID) : null;

                    // Asks about the article's paragraph; a missing article passes null.
                    var result = ParagraphEditController.CanEditParagraph(article?.Paragraph, true);

                    webProject.Context.CachingEnvironment?.MemCacheManager.SetData(key, result);
                    return result;
                }

            case "edit-paragraph-column":
                {
                    var key = MemCacheHelper.MakeKey(nameof(handleCanUI), command, itemArticleID);
                    var resultFromCache = webProject.Context.CachingEnvironment?.MemCacheManager.GetData(key);
                    if (resultFromCache is bool resultFromCacheAsBool)
                    {
                        return resultFromCacheAsBool;
                    }

                    var article = hasArticle ? webProject.ArticleManager.GetArticleByID(itemArticleID) : null;

                    // Asks about the article's paragraph column; a missing article passes null.
                    var result = ParagraphColumnEditController.CanEditParagraphColumn(article?.ParagraphColumn, true);

                    webProject.Context.CachingEnvironment?.MemCacheManager.SetData(key, result);
                    return result;
                }

            default:
                // An unknown menu command throws instead of returning false.
                throw new ZpMainException($"Unknown command „{command}“ to check during 'canUI' JSON call.");
        }
    }

    /// <summary>
    /// Replies with an empty string when the article or its column is missing, and with null when
    /// no project is loaded, so the script can tell the two cases apart.
    /// </summary>
    private static string handleGetParagraphColumnCssClass(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var articleID = json.GetInt32("articleID");
            var article = webProject.ArticleManager.GetArticleByID(articleID);
            var column = article?.ParagraphColumn;
            return column?.CssClass ?? string.Empty;
        }

        return null;
    }

    private static string handleGetHtmlFormFieldData(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var articleID = json.GetInt32("articleID");
            var fieldID = json.GetInt64("fieldID");

            var article = webProject.ArticleManager.GetArticleByID(articleID);
            // The form field models are read from the article's values and matched by their 64-bit
            // ID; the first match is used.
            var allModels = article != null ? HtmlFormController.GetModelsFromArticle(article.Values) : null;
            var model = allModels?.FirstOrDefault(m =>  m.ID == fieldID);
            return model?.Data ?? string.Empty;
        }

        return null;
    }

    private static string handleGetArticleInlineCss(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var articleID = json.GetInt32("articleID");
            var article = webProject.ArticleManager.GetArticleByID(articleID);
            // An empty string stands for both a missing article and empty inline CSS.
            return article?.InlineCss ?? string.Empty;
        }

        return null;
    }

    private static string handleGetParagraphColumnInlineCss(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var articleID = json.GetInt32("articleID");
            var article = webProject.ArticleManager.GetArticleByID(articleID);
            // A missing article or a missing column both give an empty string.
            var column = article?.ParagraphColumn;
            return column?.InlineCss ?? string.Empty;
        }

        return null;
    }

    private static void handleChangeLayoutUI()
    {
        var webProject = MainHost.Instance.Project;
        _ = webProject.IsLoaded;
    }

    private static void handleResetLayoutUI()
    {
        var webProject = MainHost.Instance.Project;
        _ = webProject.IsLoaded;
    }

    private static void handleMarkPageAsDirty(JObject json)
    {
        // The article ID takes precedence. With a positive article ID, the article's page is
        // marked and pageID is ignored; otherwise a positive pageID is required.
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var articleID = json.GetInt32("articleID");
            if (articleID > 0)
            {
                var article = webProject.ArticleManager.GetArticleByID(articleID);
                var requiredPage = article?.Page;
                if (requiredPage == null)
                {
                    // Throws when the article or its page cannot be found, so a stale ID surfaces
                    // as an error rather than being ignored.
                    throw new ZpMainException($"Seite für Artikel mit ID {articleID} wurde nicht gefunden.");
                }

                // Records the Modified build state for the page, with StoreInformation.All.
                webProject.PageManager.StorePageBuildState(requiredPage, PageBuildState.Modified, StoreInformation.All);
            }
            else
            {
                var pageId = json.GetInt32("pageID");
                if (pageId > 0)
                {
                    var requiredPage = webProject.PageManager.GetPageByID(pageId);
                    if (requiredPage != null)
                    {
                        webProject.PageManager.StorePageBuildState(requiredPage, PageBuildState.Modified, StoreInformation.All);
                    }
                    else
                    {
                        throw new ZpMainException($"Seite mit ID {pageId} wurde nicht gefunden.");
                    }
                }
                else
                {
                    // With neither a positive article ID nor a positive page ID, the call fails.
                    throw new ZpMainException($"Weder Artikel-ID noch Seiten-ID angegeben.");
                }
            }
        }
    }

    private void handleDomReady()
    {
        // Benachrichtige Formular, dass der JavaScript-Code vollständig geladen ist.
        // Erst danach darf Navigation stattfinden, wenn man z.B. beim einem Seitenende-Artikel ist
        // und da den ersten Spalteneintrag sucht.
        MainHost.Instance.ApplicationContext?.MainForm?.WebView.NotifyDomReady();
    }

    private void handleOpenExternalBrowser(JObject json)
    {
        var url = json.GetString("url");
        if (!Uri.TryCreate(url, UriKind.Absolute, out var uri) ||
            (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps))
            return;
        MainHost.Instance.ShellExecute(url);
    }

    private void handleOpenExternalPreview()
    {
        var command = AppCommandTypes.ShowWebsiteLocalPreview;

        // Runs the local-preview command only when the routing engine reports it as enabled.
        if (UICommandRoutingEngine.Current.IsCommandEnabled(command))
        {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(command);
        }
    }

    private void handleDisplayLocusEffectAt(JObject json)
    {
    }

    private static void handleSetHtmlFormFieldData(JObject json)
    {
        // Start and end of the update are logged under the "CEF/JS interop" category.
        using (new StartEndLogger("CEF/JS interop", nameof(handleSetHtmlFormFieldData)))
        {
            var webProject = MainHost.Instance.Project;
            if (webProject.IsLoaded)
            {
                var articleID = json.GetInt32("articleID");
                var fieldID = json.GetInt64("fieldID");
                var data = json.GetString("data");

                var article = webProject.ArticleManager.GetArticleByID(articleID);
                var allModels = article != null ? HtmlFormController.GetModelsFromArticle(article.Values): null;
                var model = allModels?.FirstOrDefault(m =>  m.ID == fieldID);
                // An unknown article or field ID changes nothing. Otherwise the updated data is
                // written back into the whole model list, that list is put into the article's
                // values, and then the article is stored.
                if (model != null)
                {
                    model.Data = data;
                    HtmlFormController.PutModelsToArticle(article.Values, allModels);
                    article.Store(null);
                }
            }
        }
    }

    private static void handleSetParagraphColumnCssClass(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var articleID = json.GetInt32("articleID");
            // A missing cssClass becomes an empty string, and the old value is normalised the same
            // way. For example, old null and new missing compare as equal, so nothing is stored.
            var cssClass = json.GetString("cssClass") ?? string.Empty;
            var article = webProject.ArticleManager.GetArticleByID(articleID);
            var column = article?.ParagraphColumn;
            if (column != null)
            {
                var oldValue = column.CssClass ?? string.Empty;
                // The column is only stored when the value really changes.
                if (oldValue != cssClass)
                {
                    column.CssClass = cssClass;
                    column.Store(null);
                }
            }
        }
    }

    private static void handleSetParagraphColumnInlineCss(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var articleID = json.GetInt32("articleID");
            // Normalised like the CSS class above, so clearing CSS that is already empty does not
            // store the column.
            var inlineCss = json.GetString("inlineCss") ?? string.Empty;
            var article = webProject.ArticleManager.GetArticleByID(articleID);
            var column = article?.ParagraphColumn;
            if (column != null)
            {
                var oldValue = column.InlineCss ?? string.Empty;
                if (oldValue != inlineCss)
                {
                    column.InlineCss = inlineCss;
                    column.Store(null);
                }
            }
        }
    }

    private static void handleSetArticleInlineCss(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var articleID = json.GetInt32("articleID");
            // Same normalisation and store-on-change rule as for the column, applied to the
            // article itself.
            var inlineCss = json.GetString("inlineCss") ?? string.Empty;
            var article = webProject.ArticleManager.GetArticleByID(articleID);
            if (article != null)
            {
                var oldValue = article.InlineCss ?? string.Empty;
                if (oldValue != inlineCss)
                {
                    article.InlineCss = inlineCss;
                    article.Store(null);
                }
            }
        }
    }

    private bool handleChangeArticleOrder(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var changeOrderController = new PreviewArticleChangeOrderController(owner);
            // The script's "start*" fields describe where the drag began and its "update*" fields
            // describe the target area. itemArticleID names the article being moved.
            var result = changeOrderController.ReorderArticles(new ArticlesReorderInformation()
            {
                StartAreaName = json.GetString("startAreaName"),
                StartArticleIDs = json.GetInt32Array("startArticleIDs"),
                StartParagraphColumnID = json.GetInt32("startColumnID"),
                StartParagraphID = json.GetInt32("startParagraphID"),

                DestinationAreaName = json.GetString("updateAreaName"),
                DestinationArticleIDs = json.GetInt32Array("updateArticleIDs"),
                DestinationParagraphColumnID = json.GetInt32("updateColumnID"),
                DestinationParagraphID = json.GetInt32("updateParagraphID"),

                MovedArticleID = json.GetInt32("itemArticleID"),
            });
            return result;
        }

        // Without a loaded project nothing is reordered, and the script receives "0".
        return false;
    }

    private void handleRebuildCurrentPage()
    {
        // The build is queued on the idle queue, so this call returns null before the build runs.
        // The build uses the RuntimeMauiInternalPreview output flavor and then refreshes the
        // owner's UI.
        MainHost.Instance.IdleQueueProcessor.Add("AppCommandTypes.BuildWebsiteCurrentPage", () =>
        {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage,
                new UICommandArgs().SetValue("outputFlavor", OutputFlavor.RuntimeMauiInternalPreview));
            owner.PerformUpdateUI(null);
        });
    }

    private string handleRebuildCurrentPageOutputIfNeeded()
    {
        // With no page selected, 0 is used, and that produces the "not found" reply.
        var pageId = owner.Context.PagesAndPreview.TreeCurrentPageId ?? 0;
        var resultJson = RebuildPageOutputIfNeeded(pageId);
        return resultJson;
    }

    /// <summary>
    /// Übliche Verwendung: von JS aus in einem Sync-Kontxt.
    /// </summary>
    private static string RebuildPageOutputIfNeeded(int pageId)
    {
        // On this path doRebuildCurrentPageOutputIfNeeded reaches no await, so the task is already
        // complete when it returns. Result does not block beyond the method's own wait of up to 5
        // seconds.
        var task = doRebuildCurrentPageOutputIfNeeded(pageId, false);
        return task.Result;
    }

    /// <summary>
    /// Übliche Verwendung: von JS aus in einem Async-Kontext.
    /// </summary>
    public static Task<string> RebuildPageOutputIfNeededAsync(int pageId)
    {
        // The waiting happens on a thread-pool thread, so the caller gets a task back instead of
        // waiting itself.
        var task = doRebuildCurrentPageOutputIfNeeded(pageId, true);
        return task;
    }

    /// <summary>
    /// Rückgabe des fertig JSON-serialisierten Ergebnisses.
    /// </summary>
    private static async Task<string> doRebuildCurrentPageOutputIfNeeded(int pageId, bool viaThreadPool)
    {
        // Copied into a local variable so the message lambdas below capture this value.
        var currentPageId = pageId;
        var page = Project.PageManager.GetPageByID(currentPageId);
        if (page == null)
        {
            return JsonConvert.SerializeObject(new
            {
                success = false,
                message = $"Seite mit ID {currentPageId} nicht gefunden.",
            });
        }

        // A page whose output build state is Unchanged is not regenerated. The reply is success
        // with a note that the page was already built.
        if (page.OutputBuildState == PageBuildState.Unchanged)
        {
            return JsonConvert.SerializeObject(new
            {
                success = true,
                message = $"Seite war bereits erstellt.",
            });
        }

        // The completion callback sets this event and writes message and success. Until it runs,
        // they stay null and false.
        var isFinished = new ManualResetEventSlim(false);
        string message = null;
        bool success = false;

        void method()
        {
            // Generates the page with the InternalPreviewPage flavor. The first callback checks
            // the before-generate alert; the second runs when generation ends.
            BuildPublishCentralImplementation.GeneratePage(page, new StoreInformation(OutputFlavor.InternalPreviewPage), true,
                () =>
                {
                    new BuildPublishAlertController().CheckShowAlert(BuildPublishAlertKind.BeforeGeneratePage);
                },
                (info) =>
                {
                    // A null or empty error message falls back to the success text. A null info
                    // also counts as success, because its Error is then treated as null.
                    message = (info?.Error?.Message).IfNullOrEmpty($"Seite mit ID {currentPageId} erfolgreich erstellt.");
                    success = info?.Error == null;
                    isFinished.Set();
                });
        }

        if (viaThreadPool)
        {
            // Checks the event about every 500 ms and gives up after 10 seconds. If the build has
            // not finished by then, the reply is success false with a null message.
            await Task.Run(() =>
            {
                method();

                var startTime = DateTime.Now;
                while (!isFinished.IsSignaled())
                {
                    Thread.Sleep(500);
                    Thread.Sleep(0);

                    if (DateTime.Now.Subtract(startTime).TotalMilliseconds > 10 * 1_000)
                    {
                        break;
                    }
                }
            });
        }
        else
        {
            // Waits at most 5 seconds on the calling thread; after a timeout the same success
            // false, null message reply is returned.
            method();

            if (!isFinished.IsSignaled())
            {
                isFinished.SafeWaitOne(5 * 1_000);
            }
        }

        // The reply always has the shape {success, message}, using whatever values the callback
        // had written by this point.
        var resultJson = JsonConvert.SerializeObject(new
        {
            success,
            message,
        });
        return resultJson;
    }

    private static string handleGetGlobalAttribute(string name)
    {
        var webProject = MainHost.Instance.Project;
        // An empty name or an unloaded project gives null.
        if (!string.IsNullOrEmpty(name) && webProject.IsLoaded)
        {
            var value = webProject.AttributeManager.GetGlobalAttribute(name, string.Empty, true, true, false);
            return value;
        }

        return null;
    }

    private static string handleGetClipboardArticleID()
    {
        // The reply is an empty string when there is no application context. It is null when the
        // clipboard holds no articles, holds articles from the recycler, or holds articles from
        // another project; otherwise it is the first element's ID.
        var result = string.Empty;

        var applicationContext = MainHost.Instance.ApplicationContext;
        if (applicationContext != null)
        {
            Zeta.VoyagerLibrary.Core.WinForms.Common.FormHelper.InvokeOnUiThread(applicationContext.MainForm, InvokeMode.Try, () =>
            {
                var clipboardData = ProducerClipboard.GetArticlesFromClipboard();
                if (clipboardData != null && clipboardData.HasElements() && !clipboardData.IsFromRecycler)
                {
                    result = ProducerClipboardIpcController.IsSameProject(clipboardData) ? clipboardData.FirstElementID().ToString() : null; // String auf "null" prüfen.
                }
                else
                {
                    result = null; // String auf "null" prüfen.
                }
            });
        }

        return result;
    }

    private static void handleLog(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var text = json.GetString("text");
            var path = json.GetString("file");
            // Only the last segment of the completed path is kept, and it is placed in the temp
            // folder, so any directories given in "file" are dropped.
            path = Path.Combine(Path.GetTempPath(), Path.GetFileName(webProject.CompletePaths(path)));

            // Appends to an existing log file and creates it otherwise.
            using (StreamWriter sw = File.Exists(path) ? File.AppendText(path) : File.CreateText(path))
            {
                // Each line is prefixed with the local time in the current culture's format.
                sw.WriteLine($"[{DateTime.Now}] {text}");
            }
        }
    }

    private static string handleGetPseudoCookie(string name)
    {
        var webProject = MainHost.Instance.Project;
        if (!string.IsNullOrEmpty(name) && webProject.IsLoaded)
        {
            // The value comes from the per-user dynamic settings; a value that is not a string
            // becomes null through the as cast.
            var value = webProject.SettingsDynamicUser[name] as string;
            return value;
        }

        return null;
    }

    private static string handleGetPageNameForPage(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var pageId = json.GetString("pageId");
            // The page is looked up by its object ID string. A missing page, like an unloaded
            // project, gives an empty string.
            var name = webProject.PageManager.GetPageByObjectIDLazy(pageId)?.Name;
            return name ?? string.Empty;
        }

        return string.Empty;
    }

    private static string handleGetPageInternalPreviewUrlForPage(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var pageId = json.GetString("pageId");
            var page = webProject.PageManager.GetPageByObjectIDLazy(pageId);
            // A missing page passes ID 0 to the URL generator, and a null URL becomes an empty
            // string.
            var url = PreviewUrlGenerator.MakeFullPreviewUrlHighLevel(page?.ID ?? 0);
            return url ?? string.Empty;
        }

        return string.Empty;
    }

    private static string handleMakeValidFileName(string key)
    {
        // A null result becomes an empty string, so the script always receives a string.
        return ProducerStringHelper.MakeValidFileName(key) ?? string.Empty;
    }

    /// <summary>
    /// Benutzung: Fertig zum Öffnen präparierte Adressen.
    /// </summary>
    private static void handleOpenOnlineCommand(string key)
    {
        // The key is handed over unchanged.
        MainHost.Instance.ExecuteOnlineCommand(key);
    }

    private static string handleGetImageOidForPath(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var pathFromRoot = json.GetString("pathFromRoot");

            var helper = new ImageReverseCalculationHelper(Project);
            // The image is resolved from its path relative to the root; when no image matches, an
            // empty string is returned.
            var image = helper.GetImageOidFromPath(pathFromRoot);

            if (image != null)
            {
                // The result is cast to WebAsset to read its ObjectID, which is the string sent
                // back to the script.
                return ((WebAsset)image).ObjectID;
            }

            return string.Empty;
        }

        return string.Empty;
    }

    private static void handleSetGlobalAttribute(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var name = json.GetString("name");
            var value = json.GetString("value");
            // Stores the value under the given name in the project's global attributes.
            webProject.AttributeManager.SetGlobalAttribute(name, value, null, null, true);
        }
    }

    private static void handleSetPseudoCookie(JObject json)
    {
        var webProject = MainHost.Instance.Project;
        if (webProject.IsLoaded)
        {
            var name = json.GetString("name");
            var value = json.GetString("value");
            // Writes into the same per-user dynamic settings that getPseudoCookie reads, so a
            // value set here is returned by later get calls.
            webProject.SettingsDynamicUser[name] = value;
        }
    }
}
