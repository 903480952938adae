/*
 * Routes commands raised in the Blazor preview to editing actions, and pushes preview updates from
 * the WinForms side back to it. MauiMainFormWebViewCommandHandler.HandleAppCommand takes a command
 * string and its key/value data. It drops the command while the host is exiting or when the
 * double-call protector refuses it, unwraps InlineEditing commands, and dispatches to preview
 * controllers or to a newly made MauiBlazorWebViewPreviewActionsController. That controller runs
 * dialogs and, after a change, rebuilds the current page and refreshes the UI.
 * MauiMainFormPreviewHelper turns refresh, show-file and error requests into messages that are
 * queued on the idle queue and then posted to the form's Blazor communication channel.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.AspNetCore.Components;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Attributes;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Html;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Form;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Page;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebView;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shop;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Paragraph;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Symlink;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Container;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.ParagraphColumn;
using NorvoFen.Main.MainMaui.Components.Preview.TimePlanning;

namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

/// <summary>
/// Performs edit actions for one main form; HandleAppCommand creates a new instance for each
/// command it dispatches.
/// </summary>
internal sealed class MauiBlazorWebViewPreviewActionsController
{
    private readonly MauiMainForm _ownerControl;
    /// <summary>
    /// The web view is read from the form once, at construction; it owns the progress window and is
    /// the control used to marshal build callbacks onto the UI thread.
    /// </summary>
    private readonly MauiBlazorWebView _webBrowser;
    public MauiBlazorWebViewPreviewActionsController(MauiMainForm ownerControl)
    {
        this._ownerControl = ownerControl;
        this._webBrowser = ownerControl.WebView;
        LogAndTraceHelper.LogInfo(@"Starte neue Instanz von 'MauiBlazorWebViewPreviewActionsController' mit leerer '_contentUrlToOpen'.");
    }
    /// <summary>
    /// Backs InlineEditingContextMenuArticleID; a value of 0 or less means no ID is set, and
    /// reading the property then throws.
    /// </summary>
    private int _inlineEditingContextMenuPageItemID;

    /// <summary>
    /// Reading checks the ID first, so after a write of 0, as the ContextMenuPage command does, the
    /// getter throws ZpMainException; writing accepts any value without a check.
    /// </summary>
    public int InlineEditingContextMenuArticleID
    {
        get
        {
            this.checkThrowInlineEditingContextMenuPageItemID();
            return this._inlineEditingContextMenuPageItemID;
        }
        set
        {
            this._inlineEditingContextMenuPageItemID = value;
        }
    } /* PROPERTY InlineEditingContextMenuArticleID */

    /// <summary>
    /// True only for strictly positive IDs: 5 passes, while 0 and -1 both count as missing.
    /// </summary>
    private bool HasInlineEditingContextMenuArticleID
    { get { return this._inlineEditingContextMenuPageItemID > 0; } } /* PROPERTY HasInlineEditingContextMenuArticleID */

    /// <summary>
    /// Überprüft, ob die ID des Inline-Editing-Kontextmenü-Artikels gültig ist.
    /// </summary>
    private void checkThrowInlineEditingContextMenuPageItemID()
    {
        if (this.HasInlineEditingContextMenuArticleID == false)
        {
            throw new ZpMainException(Resources.PreviewInlineEditingUserControl_MissingInlineEditingID);
        }
    }

    /// <summary>
    /// Opens the logo edit dialog for the given layout item, and does nothing more when the dialog
    /// returns false. A caller that passes null explicitly gets null, not "logo", because the
    /// default applies only when the argument is omitted.
    /// </summary>
    public void ExecuteCommandEditWebProjectLayoutLogoImage(string uniqueLayoutItemID = @"logo")
    {
        WebProject webProject = MainHost.Instance.Project;
        // The dialog sets wantSettings, but it is used only later, inside the UI-thread callback,
        // to decide whether the logo settings open after the preview refresh.
        if (LayoutDesignerLogoEditController.EditWebProjectLogoNew(webProject, out bool wantSettings, uniqueLayoutItemID))
        {
            // The whole refresh runs as the Worker of a progress window owned by the web view, and
            // cancelling hides that window; the using body is empty because the work lives in the
            // Worker delegate.
            using (new BackgroundWorkerLongProgressGui(
                       new BackgroundWorkerLongProgressGuiParameters
                       {
                           OwnerForm = this._webBrowser,
                           Text = "Logo wird kopiert…",
                           CancellationMode = BackgroundWorkerLongProgressCancellationMode.HideWindow,
                           Worker = (_, _) =>
                           {
                               {
                                   /* Caches säubern. */
                                   RenderFileOperationManager.ClearCacheAll(webProject);
                                   PublishFileOperationManager.ClearCacheAll(webProject);
                                   webProject.ClearInMemoryCache();
                                   // The null-conditional chain skips the memory and SQL cache
                                   // invalidation when the project has no context, no caching
                                   // environment or no such manager.
                                   webProject.Context?.CachingEnvironment?.MemCacheManager?.InvalidateData(null);
                                   webProject.Context?.CachingEnvironment?.SqlCacheManager?.InvalidateData();
                               }

                               {
                                   // This runs after every cache is cleared: each page is marked
                                   // dirty on disk, in the rendering memory cache and via the
                                   // cache table. The template assets are then copied again, so
                                   // the rebuild below works from fresh state.
                                   webProject.DependencyManager.SetAllPagesDirty("Logo wurde geändert.", PageSetDirtyMode.OnDisk | PageSetDirtyMode.RenderingMemoryCache | PageSetDirtyMode.InvokedInternallyViaCacheTable);

                                   // Layout
                                   LayoutController.HighLevelForceAllTemplateAssetsCopied(webProject, true, false, "Logo wurde geändert.");
                               }

                               // Starts unsignaled; the worker blocks on it below until the
                               // build's finished action reaches the UI thread, which keeps the
                               // progress window up while the page is rebuilt.
                               ManualResetEventSlim wait = new ManualResetEventSlim(false);
                               // Builds the current page with the Phparser flavor and its
                               // resources. The finished action is the only code that signals
                               // wait, so if it never runs, the worker waits until the timeout.
                               UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, new UICommandArgs()
                                       .SetValue("outputFlavor", OutputFlavor.Phparser)
                                       .SetValue("withResources", true)
                                       .SetValue("finishedAction", new Action(() => {
                                           // The UI work is posted asynchronously and runs in this
                                           // order: release the worker, update the UI, refresh the
                                           // preview, then open the logo settings if they were
                                           // requested.
                                           FormHelper.InvokeOnUiThread(this._webBrowser, InvokeMode.Asynchronously, () =>
                                           {
                                               // Signalled first, so the waiting worker is released
                                               // before the preview refresh and any settings dialog
                                               // run.
                                               wait.Set();
                                               this._webBrowser.MainForm?.PerformUpdateUI(null);
                                               {
                                                   // The page is detected with both arguments null, and
                                                   // its WantPhp result tells the preview whether the
                                                   // page needs PHP.
                                                   WebPage page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
                                                   new MauiMainFormPreviewHelper(this._ownerControl).CheckDoUpdatePreview(null, page.WantPhp());
                                               }
                                               {
                                                   if (wantSettings)
                                                   {
                                                       LayoutEditingQuickHelper.EditLogoSettings();
                                                   }
                                               }
                                           });
                                       })));
                               {
                                   // Bounded wait: the worker resumes on the signal or after the
                                   // timeout of 5000, whichever comes first, and then returns a
                                   // completed task.
                                   ThreadingHelper.SafeWaitOne(wait, 5000); // Vollkommen willkürlicher Wert.
                               }

                               return Task.CompletedTask;
                           }
                       }))
            {
                /* Nichts. */
            }
        }
    } /* PROZEDUR ExecuteCommandEditWebProjectLayoutLogoImage */

    /// <summary>
    /// Copies the template assets, all of them only when allAssetsToo is true, then rebuilds the
    /// current page. Unlike the logo path, it clears no caches and does not wait for the build's
    /// finished action.
    /// </summary>
    public void HighLevelApplyTemplateModificationsToWebProject(WebProject webProject, bool allAssetsToo, string reason)
    {
        LayoutController.HighLevelForceAllTemplateAssetsCopied(webProject, true, allAssetsToo, reason);
        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage,
            new UICommandArgs().SetValue("outputFlavor", OutputFlavor.Phparser)
                .SetValue("withResources", true)
                .SetValue("finishedAction", new Action(() => {
                    // When the build finishes, the post-apply refresh is posted to the UI thread.
                    FormHelper.InvokeOnUiThread(this._webBrowser, InvokeMode.Asynchronously, this.performPostApplyLayoutToWebProject);
                })));
    }

    /// <summary>
    /// Queues the work on the idle queue and returns at once; when it runs, the side that receives
    /// the action message opens the article editor, passing in its main component.
    /// </summary>
    public void ExecuteCommandEditArticle(int articleID, long formFieldID)
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync(@"ExecuteCommandEditArticle", async () =>
        {
            await this._ownerControl.Context.Communication.OnActionMessageFromWinForms.InvokeAsync(new ActionMessageFromWinFormsModel
            {
                Action = main =>
                {
                    new PreviewArticleEditController(main).EditArticle(articleID, formFieldID);
                }
            });
        });
    }

    /// <summary>
    /// Queued on the idle queue, so the shop article view opens when the queue reaches it, not
    /// inside this call.
    /// </summary>
    public void ExecuteCommandEditShopArticle(int shopArticleID)
    {
        MainHost.Instance.IdleQueueProcessor.Add(@"ExecuteCommandEditShopArticle", () =>
        {
            EditShopController.ShowShopArticle(shopArticleID, null);
        });
    }

    /// <summary>
    /// Rebuilds the current page and refreshes the UI only when the attribute editor returns true;
    /// a false result leaves everything unchanged.
    /// </summary>
    public void ExecuteCommandEditAttribute(string attributeName, int contextPageID)
    {
        if (AttributeEditHelper.EditAttribute(attributeName, contextPageID))
        {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
            this._webBrowser.MainForm?.PerformUpdateUI(null);
        }
    }

    /// <summary>
    /// Looks up the page by ID in the current project and opens the title editor with the form as
    /// owner; the rebuild and UI refresh follow only when the editor returns true.
    /// </summary>
    public void ExecuteCommandEditPageTitle(int pageID)
    {
        WebProject webProject = MainHost.Instance.Project;
        WebPage page = webProject.PageManager.GetPageByID(pageID);
        if (PageTitleEditController.EditPageTitle(this._ownerControl, page, false))
        {
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
            this._webBrowser.MainForm?.PerformUpdateUI(null);
        }
    }

    /// <summary>
    /// Static because it uses no controller state; the form is shown modally and is disposed by the
    /// using block after the dialog closes.
    /// </summary>
    public static void ExecuteCommandHtmlPageProperties(string url, IWin32Window owner)
    {
        using (HtmlPagePropertiesForm form = new HtmlPagePropertiesForm())
        {
            form.Initialize(url);
            form.ShowDialog(owner);
        }
    }

    /// <summary>
    /// Shared tail of the template-apply path, invoked on the UI thread through FormHelper: it
    /// refreshes the UI, then asks the preview to update with no anchor, using the detected page's
    /// PHP need.
    /// </summary>
    private void performPostApplyLayoutToWebProject()
    {
        this._webBrowser.MainForm?.PerformUpdateUI(null);
        WebPage page = BuildPublishCentralHelper.DetectPageIntelligent(null, null);
        new MauiMainFormPreviewHelper(this._ownerControl).CheckDoUpdatePreview(null, page.WantPhp());
    }
}

/// <summary>
/// Turns preview requests into messages for the Blazor side. Each method logs the request, then
/// queues an idle-queue task that posts a message name and a payload model through the form's
/// OnMessageFromWinForms channel.
/// </summary>
public sealed class MauiMainFormPreviewHelper
{
    /// <summary>
    /// May be null; the queued tasks check it when they run, and in that case they post nothing.
    /// </summary>
    private MauiMainForm _mauiMainForm;
    public MauiMainFormPreviewHelper(MauiMainForm mainForm)
    {
        this._mauiMainForm = mainForm;
    }
    /// <summary>
    /// The arguments are copied unchanged into PreviewShowFileModel; the log line shows the HTTP
    /// URL, not the file path.
    /// </summary>
    public void ShowFile(string previewFilePathInput, string previewHttpUrlInput, bool rendered, string anchorNameInput, bool needPhpInput)
    {
        string logStr = $@"Datei '{previewHttpUrlInput}' soll angezeigt werden.";
        LogAndTraceHelper.LogInfo(logStr);
        MainHost.Instance.IdleQueueProcessor.AddAsync(logStr, async () =>
        {
            // Checked inside the queued task, so a null form only skips the post; the log entry is
            // still written.
            if (this._mauiMainForm is not null)
            {
                await this._mauiMainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
                {
                    Message = "PreviewShowFile",
                    Payload = new PreviewShowFileModel
                    {
                        PreviewFilePathInput = previewFilePathInput,
                        PreviewHttpUrlInput = previewHttpUrlInput,
                        Rendered = rendered,
                        AnchorNameInput = anchorNameInput,
                        NeedPhp = needPhpInput,
                    }
                });
            }
        });
    }

    /// <summary>
    /// Building the log text reads x.Message, page.Name and page.ID before anything is queued, so
    /// both arguments must be non-null at call time; the page and exception objects themselves go
    /// into the payload.
    /// </summary>
    public void ShowRenderingError(WebPage page, Exception x)
    {
        string logStr = $@"Rendering-Fehler '{x.Message}' für Seite '{page.Name}', ID #{page.ID} soll angezeigt werden.";
        LogAndTraceHelper.LogInfo(logStr);
        MainHost.Instance.IdleQueueProcessor.AddAsync(logStr, async () =>
        {
            if (this._mauiMainForm is not null)
            {
                await this._mauiMainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
                {
                    Message = "PreviewShowRenderingError",
                    Payload = new PreviewShowRenderingErrorModel
                    {
                        Page = page,
                        Exception = x
                    }
                });
            }
        });
    }

    /// <summary>
    /// Logs and queues a preview update request. A null anchor shows as empty quotes in the log, as
    /// in "Vorschau soll für Anchor '' aktualisiert werden.", because string concatenation treats
    /// null as empty.
    /// </summary>
    public void CheckDoUpdatePreview(string? anchorName, bool needPhp)
    {
        string logStr = @"Vorschau soll für Anchor '" + anchorName + @"' aktualisiert werden.";
        LogAndTraceHelper.LogInfo(logStr);
        MainHost.Instance.IdleQueueProcessor.AddAsync(logStr, async () =>
        {
            if (this._mauiMainForm is not null)
            {
                await this._mauiMainForm.Context.Communication.OnMessageFromWinForms.InvokeAsync(new MessageFromWinFormsModel
                {
                    Message = "PreviewCheckDoUpdatePreview",
                    Payload = new PreviewCheckDoUpdatePreviewModel
                    {
                        AnchorName = anchorName,
                        NeedPhp = needPhp
                    }
                });
            }
        });
    }
}

/// <summary>
/// Entry point for commands from the Blazor web view; each instance has its own double-call
/// protector, so repeats are judged across all commands sent to that instance.
/// </summary>
public sealed class MauiMainFormWebViewCommandHandler
{
    private MainIndex? _mainIndex;
    private MainFormContext? _mainFormContext;

    /// <summary>
    /// Created once per handler; CheckAllow gets both the command and its data before anything is
    /// dispatched.
    /// </summary>
    private readonly MauiBlazorAppCommandDoubleCallProtector _protector;

    public MauiMainFormWebViewCommandHandler(MainIndex owner, MainFormContext context)
    {
        this._mainIndex = owner;
        this._mainFormContext = context;
        this._protector = new MauiBlazorAppCommandDoubleCallProtector();
    }

    /// <summary> Gibt true zurück, falls der Befehl bekannt und ausgeführt wurde. </summary>
    public async Task<bool> HandleAppCommand(string command, StringStringDictionary? data)
    {
        // true, falls der Befehl bekannt war (und spätestens jetzt ausgeführt wurde), false falls der Befehl unbekannt ist.
        bool handled = true;

        // While the host is exiting, or when the protector refuses a call, nothing runs but
        // handled stays true, so the caller sees the call as handled rather than unknown.
        if (MainHost.Instance.IsExiting == false)
        {
            // Doppelklick-Schutz.
            if (this._protector.CheckAllow(command, data))
            {
                // Context for the Parse helpers: the page selected in the tree, or 0 when none is
                // selected; page is null when no project is loaded.
                int pageID = this._mainFormContext.PagesAndPreview.TreeCurrentPageId ?? 0;
                WebPage? page = MainHost.Instance.Project?.PageManager.GetPageByID(pageID);
                // A new controller for each call, bound to the context's main form.
                MauiBlazorWebViewPreviewActionsController helper = new(this._mainFormContext.MainForm);

                // InlineEditing wraps the real command in data: Cmd is tried first, then Command.
                // If the result is null or empty, command stays InlineEditing, which matches no
                // case, so the method returns false.
                if (command == @"InlineEditing")
                {
                    /* Echten Befehl extrahieren. */
                    string? inlineCommand = data?[@"Cmd"] ?? data?[@"Command"];
                    if (string.IsNullOrEmpty(inlineCommand) == false)
                    {
                        command = inlineCommand;
                    }
                }

                // Each case maps one command name to one action; most read the target ID from the
                // ID key of data, while the Parse helpers build fuller arguments from page and
                // data.
                switch (command)
                {
                    case @"AddArticle":
                    case @"AfterAreaAddArticle": {
                        // Fire-and-forget: the article add is not awaited, so the method can
                        // return true before the add completes.
                        AsyncHelper.RunSyncFireAndForgetSimple(AddArticle);
                        break;
                    }
                    // Local function declared inside the switch; it captures page and data from
                    // the enclosing method.
                    async Task AddArticle()
                    {
                        await new PreviewArticleAddController(this._mainIndex).AddArticle(PreviewArticleAddController.Parse(page, data));
                    }
                    case @"CutParagraph": {
                        new PreviewParagraphCutController(this._mainIndex).CutParagraph(PreviewParagraphAddController.Parse(page, data));
                        break;
                    }
                    case @"PasteParagraph": {
                        new PreviewParagraphPasteController(this._mainIndex).PasteParagraph(PreviewParagraphAddController.Parse(page, data));
                        break;
                    }
                    case @"CutContainer": {
                        new PreviewContainerCutController(this._mainIndex).CutContainer(PreviewContainerAddController.Parse(page, data));
                        break;
                    }
                    case @"PasteContainer": {
                        new PreviewContainerPasteController(this._mainIndex).PasteContainer(PreviewContainerAddController.Parse(page, data));
                        break;
                    }
                    case @"CutArticle": {
                        // The ID string is converted to an int, and the cut acts on that
                        // placeholder ID alone, without page context.
                        int placeholderID = ConvertHelper.ToInt32(data?[@"ID"]);
                        new PreviewArticleCutController(this._mainIndex).CutArticle(placeholderID);
                        break;
                    }
                    case @"DeleteArticle": {
                        int placeholderID = ConvertHelper.ToInt32(data?[@"ID"]);
                        // Awaited, unlike AddArticle, so the method returns only after the delete
                        // task completes.
                        await new PreviewArticleDeleteController(this._mainIndex).DeleteArticle(placeholderID);
                        break;
                    }
                    case @"DeleteParagraph": {
                        int paragraphID = ConvertHelper.ToInt32(data?[@"ID"]);
                        new PreviewParagraphDeleteController(this._mainIndex).DeleteParagraph(paragraphID);
                        break;
                    }
                    case @"DeleteParagraphColumn": {
                        int paragraphID = ConvertHelper.ToInt32(data?[@"ID"]);
                        new PreviewParagraphColumnDeleteController(this._mainIndex).DeleteParagraphColumn(paragraphID);
                        break;
                    }
                    case @"DeleteContainer": {
                        int containerID = ConvertHelper.ToInt32(data?[@"ID"]);
                        new PreviewContainerDeleteController(this._mainIndex).DeleteContainer(containerID);
                        break;
                    }
                    case @"CopyArticle": {
                        int articleID = ConvertHelper.ToInt32(data?[@"ID"]);
                        // This is the only article controller here made without the main index.
                        new PreviewArticleCopyController().CopyArticle(articleID);
                        break;
                    }
                    case @"CopyParagraph": {
                        new PreviewParagraphCopyController(this._mainIndex).CopyParagraph(PreviewParagraphAddController.Parse(page, data));
                        break;
                    }
                    case @"CopyContainer": {
                        new PreviewContainerCopyController(this._mainIndex).CopyContainer(PreviewContainerAddController.Parse(page, data));
                        break;
                    }
                    case @"ShowSymlinkOriginal": {
                        // The symlink commands parse data only; the current page is not passed to
                        // them.
                        new PreviewSymlinkGotoController().GotoSymlinkOriginal(PreviewSymlinkGotoController.Parse(data));
                        break;
                    }
                    case @"ShowSymlinks": {
                        new PreviewSymlinkShowController().ShowSymlinks(PreviewSymlinkShowController.Parse(data));
                        break;
                    }
                    case @"ToggleArticleActiveState": {
                        int articleID = ConvertHelper.ToInt32(data?[@"ID"]);
                        new PreviewArticleActivateController(this._mainIndex).ToggleArticleActiveState(articleID);
                        break;
                    }
                    case @"EditParagraphColumn": {
                        int paragraphID = ConvertHelper.ToInt32(data?[@"ID"]);
                        string? context = data?[@"Context"];
                        // Only the article context is supported; any other value, including null,
                        // makes HandleAppCommand throw ArgumentOutOfRangeException.
                        switch (context)
                        {
                            case @"article": {
                                await new PreviewParagraphColumnEditController(this._mainIndex).EditParagraphColumnForArticle(paragraphID);
                                break;
                            }
                            default: {
                                // Das kann eigentlich gar nicht sein: Eine Spalte kann nur innerhalb eines Artikels vorkommen.
                                throw new ArgumentOutOfRangeException();
                            }
                        }
                        break;
                    }
                    case @"EditParagraph": {
                        int paragraphID = ConvertHelper.ToInt32(data?[@"ID"]);
                        string? context = data?[@"Context"];
                        // Same rule as for paragraph columns: any context other than article
                        // throws.
                        switch (context)
                        {
                            case @"article": {
                                new PreviewParagraphEditController(this._mainIndex).EditParagraphForArticle(paragraphID);
                                break;
                            }
                            default: {
                                // Das kann eigentlich gar nicht sein: Ein Absatz kann nur innerhalb eines Artikels vorkommen.
                                throw new ArgumentOutOfRangeException();
                            }
                        }
                        break;
                    }
                    case @"EditContainer": {
                        int articleID = ConvertHelper.ToInt32(data?[@"ID"]);
                        string? context = data?[@"Context"];
                        // Only the article context is allowed; any other value throws.
                        switch (context)
                        {
                            case @"article": {
                                // Run fire-and-forget like AddArticle, whereas EditParagraphColumn
                                // above is awaited.
                                AsyncHelper.RunSyncFireAndForgetSimple(EditContainer);
                                async Task EditContainer()
                                {
                                    await new PreviewContainerEditController(this._mainIndex).EditContainerForArticle(articleID);
                                }
                                break;
                            }
                            default: {
                                // Das kann eigentlich gar nicht sein: Ein Container kann nur innerhalb eines Artikels vorkommen.
                                throw new ArgumentOutOfRangeException();
                            }
                        }
                        break;
                    }
                    case @"PasteArticle": {
                        new PreviewArticlePasteController(this._mainIndex).PasteArticle(PreviewArticleAddController.Parse(page, data));
                        break;
                    }
                    case @"EditPageTitle": {
                        int titlePageID = ConvertHelper.ToInt32(data?[@"ID"]);
                        helper.ExecuteCommandEditPageTitle(titlePageID);
                        break;
                    }
                    case @"EditWebProjectTitle": {
                        new EditProjectController(MainHost.Instance.ApplicationContext.MainForm, this._mainIndex.Modal).EditWebProjectTitle();
                        break;
                    }
                    case @"EditWebProjectLogoImage": {
                        // Without data, this uses the default layout item ID "logo".
                        helper.ExecuteCommandEditWebProjectLayoutLogoImage();
                        break;
                    }
                    case @"EditWebProjectLayoutLogoImage": {
                        string? uniqueLayoutItemID = data?[@"UniqueID"];
                        // A null UniqueID is passed on as null and replaces the "logo" default; it
                        // does not fall back to it.
                        helper.ExecuteCommandEditWebProjectLayoutLogoImage(uniqueLayoutItemID);
                        break;
                    }
                    case @"EditAttribute": {
                        string? attributeName = data?[@"Name"];
                        int contextPageID = ConvertHelper.ToInt32(data?[@"PageID"]);
                        // A null attribute name is passed on as an empty string.
                        helper.ExecuteCommandEditAttribute(attributeName ?? string.Empty, contextPageID);
                        break;
                    }
                    case @"EditArticle": {
                        int articleID = ConvertHelper.ToInt32(data?[@"ID"]);
                        // The form field ID is read from elementId as a 64-bit value, while the
                        // article ID is 32-bit.
                        long formFieldID = ConvertHelper.ToInt64(data?[@"elementId"]);
                        helper.ExecuteCommandEditArticle(articleID, formFieldID);
                        break;
                    }
                    case @"EditShopArticle": {
                        int articleID = ConvertHelper.ToInt32(data?[@"ID"]);
                        helper.ExecuteCommandEditShopArticle(articleID);
                        break;
                    }
                    case @"EditSearchField": {
                        new PreviewPageEditVariousController(this._mainIndex).EditSearchField();
                        break;
                    }
                    case @"EditBreadcrumb": {
                        new PreviewPageEditVariousController(this._mainIndex).EditBreadCrumb();
                        break;
                    }
                    case @"EditExtraMenu": {
                        new PreviewPageEditVariousController(this._mainIndex).EditExtraMenu();
                        break;
                    }
                    case @"EditFreewareLink": {
                        new PreviewPageEditVariousController(this._mainIndex).EditFreewareLink();
                        break;
                    }
                    case @"ContextMenuPage": {
                        // Sets the newly created controller's ID to 0, so reading
                        // InlineEditingContextMenuArticleID on that controller would throw.
                        helper.InlineEditingContextMenuArticleID = 0;
                        break;
                    }
                    case @"TimePlanningEditNotification": {
                        // Queued on the idle queue; data is captured, and ArticleID is read only
                        // when the task runs.
                        MainHost.Instance.IdleQueueProcessor.AddAsync(@"TimePlanningEditNotification", async () =>
                        {
                            await TimePlanningComponentHelper.EditTimePlanningNotificationComponent(
                                this._mainIndex.Modal, ConvertHelper.ToInt32(data?[@"ArticleID"]));
                        });
                        break;
                    }
                    // The only path that yields false; every other outcome, including exiting and
                    // refused double calls, returns true.
                    default: {
                        // Befehl ist nicht in obiger Liste; also "nicht bekannt".
                        handled = false;
                        break;
                    }
                }
            }
        }

        return handled;
    }
}
