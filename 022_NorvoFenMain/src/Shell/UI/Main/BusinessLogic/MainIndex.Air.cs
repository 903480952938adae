/*
 * Two handlers that MainIndex uses for messages from the embedded web page and from the WinForms
 * host. The JavaScript handler turns a message name and its JSON parameters into an app command
 * for the owner's WebViewCommands. The WinForms handler switches on the message name and casts the
 * untyped Payload to the type that message expects. It then calls the notify bar service, the
 * toast helper, or the owner's project, navigation and preview members. After every handled
 * message it asks the owner to re-render through InvokeAsyncStateHasChanged.
 */
using System;
using System.Threading.Tasks;
using DevExpress.XtraBars.Docking2010;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.BusinessLogic;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Navigation;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.UI.Toasts;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.Websites.UI.Login;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using ZetaShortPaths;
using Blazored.Modal.Services;
using NorvoFen.Main.Tools.Splash;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Shell.UI.Main.BusinessLogic;

/// <summary>
/// Delayed handler for messages from JavaScript.
/// </summary>
public sealed class MainIndexMessageFromJavaScriptHandler
{
    private readonly MainIndex owner;

    public MainIndexMessageFromJavaScriptHandler(
        MainIndex owner,
        MainFormContext context)
    {
        this.owner = owner;
    }

    /// <summary>
    /// A message from the preview's inner frame is an app command: its parameters (JSON) are read
    /// as names and values, and the command goes to the main page's web view command handler.
    /// </summary>
    public Task OnMessageFromJavaScript(MessageFromJavaScriptModel model) =>
        owner.WebViewCommands.HandleAppCommand(model.Message,
            Newtonsoft.Json.JsonConvert.DeserializeObject<StringStringDictionary>(model.JsonParameters ?? "{}"));
}

/// <summary>
/// Delayed handler for messages from WinForms.
/// </summary>
public sealed class MainIndexMessageFromWinFormsHandler
{
    private MainIndex owner;
    private MainFormContext context;
    private readonly INotifyBarService notifyBarService;

    public MainIndexMessageFromWinFormsHandler(
        MainIndex owner,
        MainFormContext context,
        INotifyBarService notifyBarService)
    {
        this.owner = owner;
        this.context = context;
        this.notifyBarService = notifyBarService;
    }

    /// <summary>
    /// Each case casts Payload directly, so a payload of the wrong type throws
    /// InvalidCastException. A null payload casts without error, and most cases then fall back to
    /// defaults through null-conditional access.
    /// </summary>
    public async Task OnMessageFromWinForms(MessageFromWinFormsModel model)
    {
        switch (model.Message)
        {
            case nameof(NotifyBarConstants.ShowNotifyBar):
                {
                    var data = (NotifyBarShowInfo)model.Payload;
                    // A null payload still shows a bar, built from a default NotifyBarShowInfo.
                    await this.notifyBarService.ShowNotifyBar(
                        data ?? new NotifyBarShowInfo());
                }
                break;

            case nameof(NotifyBarConstants.ShowToast):
                {
                    var data = (ToastShowInfo)model.Payload;
                    // Unlike the notify bar case, a missing toast payload is ignored and nothing
                    // is shown.
                    if (data != null)
                    {
                        ToastShowHelper.DoShowToastInfoExtended(this.owner.Toast, data);
                    }
                }
                break;

            case nameof(NotifyBarConstants.HideNotifyBar):
                {
                    string id = (string)model.Payload;
                    // The id is passed on as given and may be null.
                    await this.notifyBarService.HideNotifyBar(id);
                }
                break;

            case nameof(NotifyBarConstants.ChangeNotifyBarText):
                {
                    var data = (Tuple<string, string>)model.Payload;
                    // A null tuple passes null for both arguments.
                    await this.notifyBarService.ChangeNotifyBarText(data?.Item1, data?.Item2);
                }
                break;

            case nameof(MessageFromWinFormsConstants.LoadProject):
                {
                    var data = (LoadProjectPayloadModel)model.Payload;
                    // OnSuccess runs only when LoadProject reports true. With a null payload, a
                    // null path is handed to LoadProject.
                    if (await this.owner.LoadProject(this.context.MainForm, data?.FileOrFolderPath)
                    )
                    {
                        data?.OnSuccess?.Invoke();
                    }
                }
                break;

            case nameof(MessageFromWinFormsConstants.CloseProject):
                {
                    var data = (CloseProjectPayloadModel)model.Payload;
                    // Without a payload the close cannot be cancelled and runs with Sync true.
                    await this.owner.CloseWebProject(data?.CanCancel ?? false, data?.Sync ?? true);
                }
                break;

            case nameof(MessageFromWinFormsConstants.MainFormClosing):
                // This message carries no payload.
                await this.owner.OnMainFormClosing();
                break;

            case nameof(MessageFromWinFormsConstants.PageTreeRefreshNodeData):
                {
                    var data = (PageTreeRefreshNodeDataModel)model.Payload;
                    await this.owner.PagesAndPreview.PageTreeRefreshNodeData(data?.PageId);
                }
                break;

            case nameof(MessageFromWinFormsConstants.GotoInPagesTree):
                {
                    var data = (GotoSelectInfo)model.Payload;
                    if (data != null)
                    {
                        // The left navigation switches to Pages and that call finishes before the
                        // tree is asked to go to the target. A null payload does nothing.
                        await owner.LeftNavigation.Select(MenuItemKind.Pages);
                        await owner.PagesAndPreview.PageTreeGoto(data);
                    }
                }
                break;

            case nameof(MessageFromWinFormsConstants.PreviewShowFile):
                {
                    var data = (PreviewShowFileModel)model.Payload;
                    // Missing flags default to false. Paths, URL and anchor are passed as null.
                    await this.owner.PagesAndPreview.PreviewShowFile(
                        data?.PreviewFilePathInput,
                        data?.PreviewHttpUrlInput,
                        data?.Rendered ?? false,
                        data?.AnchorNameInput,
                        data?.NeedPhp ?? false,
                        data?.ForceReload ?? false);
                }
                break;
            case nameof(MessageFromWinFormsConstants.PreviewShowRenderingError):
                {
                    var data = (PreviewShowRenderingErrorModel)model.Payload;
                    await this.owner.PagesAndPreview.PreviewShowRenderingError(
                        data?.Page,
                        data?.Exception);
                }
                break;
            case nameof(MessageFromWinFormsConstants.PreviewCheckDoUpdatePreview):
                {
                    var data = (PreviewCheckDoUpdatePreviewModel)model.Payload;
                    await this.owner.PagesAndPreview.PreviewCheckDoUpdatePreview(
                        data?.AnchorName,
                        data?.NeedPhp ?? false);
                }
                break;

            case nameof(MessageFromWinFormsConstants.PreviewCheckSyncPageTree):
                {
                    var data = (PreviewCheckSyncPageTreeModel)model.Payload;
                    // This is the only call in the switch that is not awaited. A null URL becomes
                    // an empty string.
                    this.owner.PagesAndPreview.PageTreeCheckSync(data?.Url ?? string.Empty, data?.Frame);
                }
                break;

            case nameof(MessageFromWinFormsConstants.PreviewJsPostMessageToInnerIFrame):
                {
                    var data = (PreviewJsPostMessageToInnerIFrameModel)model.Payload;
                    // The message defaults to an empty string, and the data may be null.
                    await this.owner.PagesAndPreview.PreviewPostMessageToInnerIFrame(
                        data?.Message ?? string.Empty,
                        data?.Data);
                }
                break;

            default:
                // An unknown message name throws here, so the state refresh below is skipped.
                throw new ArgumentOutOfRangeException(nameof(model.Message), model.Message, null);
        }

        // Runs after every handled case, including ones whose payload was null and did nothing.
        await this.owner.InvokeAsyncStateHasChanged();
    }
}
