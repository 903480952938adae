/*
 * Creates the WebView2 that shows the HTML editor page, connects it to the host, and binds
 * keyboard shortcuts for developer tools. CreateAndBind builds the entry URL, docks a new browser
 * into the parent, and returns the holder that the editor stores as BrowserInfo. When the browser
 * core finishes initializing, it marks the holder ready and restores the saved dev tools
 * visibility. It also hooks process failure and context menu handling, and exposes a host object
 * so the page can call HtmlEditorGetSetScriptCommunicator. When the form closes, dev tools
 * visibility is saved again under the same key.
 */
using System;
using System.Windows.Forms;

using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaAsync;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Preview.UI;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.EditorBrowserScriptCommunication;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.EditorBrowser;

internal static class HtmlEditorBrowserHelper
{
    /// <summary>
    /// Suffix of the persistence key "devTools.visible.HtmlEditorSelect". Every editor instance
    /// reads and saves dev tools state under this one name.
    /// </summary>
    public const string DevToolsKey = "HtmlEditorSelect";

    public static HtmlEditorBrowserInstanceInformation CreateAndBind(
        BrowserBasedHtmlEditor   control,
        Form                     form,
        Control                  parent,
        bool                     useCustomMenu,
        int                      articleId,
        bool                     minimal,
        WebStyleFieldDefinitionBase fieldDefinition)
    {
        // A null form throws before any browser is created. The editor passes FindForm(), so it
        // must already be on a form when its handle is created.
        if (form is null)
            throw new ArgumentNullException(nameof(form));

        var result = new HtmlEditorBrowserInstanceInformation
                     {
                         Browser = new NorvoFenWebView2WebBrowserControl
                                   {
                                       Source =  new Uri(getEntryUrl(articleId, minimal, fieldDefinition)),
                                       Dock   = DockStyle.Fill,
                                   },
                     };
        // Adding the browser to the parent's Controls makes the parent dispose it together with
        // itself.
        parent.Controls.Add(result.Browser);

        // Everything that needs CoreWebView2 waits for this event. On failure the holder stays
        // uninitialized, and script calls through the communicator do nothing or return an empty
        // string.
        result.Browser.CoreWebView2InitializationCompleted += (_, a) =>
                                                            {
                                                                if (a.IsSuccess)
                                                                {
                                                                    result.IsBrowserInitialized = true;

                                                                    // Restores the value the Closing handler saved, so
                                                                    // dev tools reopen if they were open when the form
                                                                    // last closed.
                                                                    var visible = PersistanceHelper.RestoreValue("devTools.visible." + DevToolsKey).ToBoolean();
                                                                    if (visible)
                                                                        control.InvokeOnUiThread(InvokeMode.BlockingInvoke,
                                                                                                 () =>
                                                                                                 {
                                                                                                     // Reaches the browser through control.BrowserInfo,
                                                                                                     // which the editor assigns from this method's return
                                                                                                     // value.
                                                                                                     DevToolsUIController.ShowDeveloperTools(control.BrowserInfo.Browser);
                                                                                                 });

                                                                    result.Browser.CoreWebView2.ProcessFailed += WebView2Helper.OnWebView2ProcessFailed;

                                                                    result.Browser.CoreWebView2.ContextMenuRequested += (sender,
                                                                                                                         args) =>
                                                                                                                        {
                                                                                                                            // A new handler is made for each request, and
                                                                                                                            // useCustomMenu decides whether the default menu is
                                                                                                                            // replaced.
                                                                                                                            var handler = new HtmlEditorBrowserContextMenuHandler(parent, useCustomMenu);
                                                                                                                            handler.OnBeforeContextMenu((CoreWebView2)sender, args);
                                                                                                                        };

                                                                    // The communicator is bound to the editor control.
                                                                    // The page reaches it through the host object for
                                                                    // textChanged, initialized, fontsChanged and the
                                                                    // other calls it forwards.
                                                                    var sc = new HtmlEditorGetSetScriptCommunicator(control);
                                                                    JavaScriptToCSharpCallerAsyncBoundObjectRegistration.Register(result.Browser, sc);
                                                                }
                                                            };

        // Each CreateAndBind call adds another Closing handler to the form. All of them save to
        // the same key, so the last one to run decides the stored value.
        form.Closing += (a,
                         b) =>
                        {
                            var visible = DevToolsUIController.IsDeveloperToolsVisible(result.Browser);
                            PersistanceHelper.SaveValue("devTools.visible." + DevToolsKey, visible);
                        };
                            
        return result;
    }

    private static string getEntryUrl(
        int articleId, 
        bool minimal,
        WebStyleFieldDefinitionBase fieldDefinition)
    {
        // Starts from the preview web server's base URL. If CheckAddBaseUrl yields null, the query
        // string below is built on an empty string.
        var baseUrl = ZspPathHelper.CombineVirtual(MainHost.Instance.PreviewWebServer.CoreBaseFullAbsoluteUrl, "html-editing/index.html");
        baseUrl = NorvoFen.Main.Preview.UI.PreviewWebViewHelper.CheckAddBaseUrl(baseUrl);
        // Adds theme, editor set to minimal or regular, articleid widened to long, and widgetname
        // and fieldname. The last two are null when fieldDefinition or its StyleLike is null.
        var url = new QueryString(baseUrl ?? string.Empty)
            .SetParameter("theme", ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.InternalNameShort)
            .SetParameter("editor", minimal ? "minimal" : "regular")
            .SetParameter("articleid", (long)articleId)
            .SetParameter("widgetname", fieldDefinition?.StyleLike?.WidgetName)
            .SetParameter("fieldname", fieldDefinition?.Name)
            .AllUrl;
        return url;
    }

    /// <summary>
    /// Binds three form-level handlers: F12 on PreviewKeyDown and on KeyDown, and a typed '{' on
    /// KeyPress. Each one opens dev tools for this editor's browser. KeyPreview lets the form see
    /// keys before its focused child does. A null form binds nothing.
    /// </summary>
    public static void BindDevToolsF12(
        BrowserBasedHtmlEditor control,
        Form                   form)
    {
        if (form is not null)
        {
            form.KeyPreview                 = true;
            form.PreviewKeyDown            += (_,
                                            e) =>
                                              {
                                                  // F12
                                                  if (e.KeyCode == Keys.F12)
                                                  {
                                                      // BrowserInfo is null until CreateAndBind has
                                                      // returned, so a key press before that is ignored.
                                                      var info = control.BrowserInfo;
                                                      if (info is null)
                                                          return;
                                                      DevToolsUIController.ShowDeveloperTools(info.Browser);
                                                  }
                                              };

            form.KeyPress += (_,
                              e) =>
                             {
                                 if (e.KeyChar == '{')
                                 {
                                     var info = control.BrowserInfo;
                                     if (info is null)
                                         return;
                                     DevToolsUIController.ShowDeveloperTools(info.Browser);
                                 }
                             };

            form.KeyDown += (_,
                             e) =>
                            {
                                // F12
                                if (e.KeyCode == Keys.F12)
                                {
                                    var info = control.BrowserInfo;
                                    if (info is null)
                                        return;
                                    DevToolsUIController.ShowDeveloperTools(info.Browser);
                                }
                            };
        }
    }

}
