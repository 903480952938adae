/*
 * Routes messages posted from the WinForms side to the Blazor main page, choosing the action by
 * the message string. Each case casts the payload to the model type that message carries and hands
 * it to the notify bar service, the owner's toast, project loading or closing, or the pages and
 * preview panel. After any matched case the owner is asked to re-render, so the UI reflects the
 * change. MauiTreeGotoController is one sender: it queues a "GotoInPagesTree" message that lands
 * in this switch.
 */
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.Components.NotifyBars;
using NorvoFen.Main.MainMaui.Components.Toasts;
using NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.MainMaui.Resources;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBase.Common;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Resources;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeGui.Common;

namespace NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;

public sealed class MauiBlazorMainIndexMessageFromWinFormsHandler
{
    /// <summary>
    /// Main page that owns the toast, navigation and pages/preview parts reached by the cases
    /// below.
    /// </summary>
    private MainIndex _owner;

    /// <summary>
    /// Supplies the main form passed to project loading.
    /// </summary>
    private MainFormContext _context;

    /// <summary>
    /// Notify bar operations are delegated here rather than handled on the owner.
    /// </summary>
    private INotifyBarService _notifyBarService;

    public MauiBlazorMainIndexMessageFromWinFormsHandler(MainIndex owner, MainFormContext context, INotifyBarService notifyBarService)
    {
        _owner = owner;
        _context = context;
        _notifyBarService = notifyBarService;
    }

    #region OnMessageFromWinForms ---------------------------------------

    public async Task OnMessageFromWinForms(MessageFromWinFormsModel model)
    {
        // Message names are matched exactly and case-sensitively; a sender with a different
        // spelling reaches the default case.
        switch (model.Message)
        {
            #region ShowNotifyBar

            case "ShowNotifyBar":
                {
                    // A payload of another type throws InvalidCastException here; a null payload
                    // casts to null, and the null-forgiving operator only silences the compiler.
                    var info = (NotifyBarShowInfo)model.Payload!;
                    // A null payload still shows a bar, built from a default NotifyBarShowInfo.
                    await _notifyBarService.ShowNotifyBar(info ?? new NotifyBarShowInfo());
                    break;
                }

            #endregion

            #region ShowToast

            case "ShowToast":
                {
                    var info = (ToastShowInfo)model.Payload!;

                    // Unlike the notify bar case, a missing toast payload shows nothing.
                    if (info != null)
                    {
                        ToastShowHelper.DoShow(_owner.Toast, info);
                    }
                    break;
                }

            #endregion

            #region HideNotifyBar

            case "HideNotifyBar":
                {
                    var barKey = (string)model.Payload!;
                    // The key is passed as is, so a null payload reaches the service as a null
                    // key.
                    await _notifyBarService.HideNotifyBar(barKey);
                    break;
                }

            #endregion

            #region ChangeNotifyBarText

            case "ChangeNotifyBarText":
                {
                    // The payload is a pair; a null pair passes null for both items.
                    var payload = (Tuple<string?,string?>)model.Payload!;
                    await _notifyBarService.ChangeNotifyBarText(payload?.Item1, payload?.Item2);
                    break;
                }

            #endregion

            #region LoadProject

            case "LoadProject":
                {
                    var pl = (LoadProjectPayloadModel)model.Payload!;
                    // The success callback runs only when loading reports true, so a failed or
                    // declined load never triggers it.
                    if ((await _owner.LoadProject(_context.MainForm, pl?.FileOrFolderPath)))
                    {
                        pl?.OnSuccess?.Invoke();
                    }
                    break;
                }

            #endregion

            #region CloseProject

            case "CloseProject":
                {
                    var pl = (CloseProjectPayloadModel)model.Payload!;
                    // With no payload, cancelling is not allowed (CanCancel false) and Sync
                    // defaults to true.
                    await _owner.CloseWebProject(pl?.CanCancel == true, pl?.Sync ?? true);
                    break;
                }

            #endregion

            #region MainFormClosing

            case "MainFormClosing":
                {
                    // This message carries no payload.
                    await _owner.OnMainFormClosing();
                    break;
                }

            #endregion

            #region PageTreeRefreshNodeData

            case "PageTreeRefreshNodeData":
                {
                    var pl = (PageTreeRefreshNodeDataModel)model.Payload!;
                    await _owner.PagesAndPreview.PageTreeRefreshNodeData(pl?.PageId);
                    break;
                }

            #endregion

            #region GotoInPagesTree

            case "GotoInPagesTree":
                {
                    var info = (GotoSelectInfo)model.Payload!;

                    // A null target is ignored, leaving navigation unchanged.
                    if (info != null)
                    {
                        // Switches the left navigation to Pages before moving to the node in the
                        // page tree.
                        await _owner.LeftNavigation.Select(Components.Navigation.MenuItemKind.Pages);
                        await _owner.PagesAndPreview.PageTreeGoto(info);
                    }
                    break;
                }

        #endregion

        #region PreviewShowFile

                case "PreviewShowFile":
                {
                    var pl = (PreviewShowFileModel)model.Payload!;
                    // Both flags default to false when the payload or its value is missing; paths,
                    // URL and anchor may be null.
                    await _owner.PagesAndPreview.PreviewShowFile(pl?.PreviewFilePathInput, pl?.PreviewHttpUrlInput, pl?.Rendered ?? false, pl?.AnchorNameInput, pl?.NeedPhp ?? false);
                    break;
                }

            #endregion

            #region PreviewShowRenderingError

            case "PreviewShowRenderingError":
                {
                    var pl = (PreviewShowRenderingErrorModel)model.Payload!;
                    await _owner.PagesAndPreview.PreviewShowRenderingError(pl?.Page, pl?.Exception);
                    break;
                }

            #endregion

            #region PreviewCheckDoUpdatePreview

            case "PreviewCheckDoUpdatePreview":
            {
                var pl = (PreviewCheckDoUpdatePreviewModel)model.Payload!;
                await _owner.PagesAndPreview.PreviewCheckDoUpdatePreview(pl?.AnchorName, pl?.NeedPhp ?? false);
                break;
            }

            #endregion

            #region PreviewCheckSyncPageTree

            case "PreviewCheckSyncPageTree":
            {
                var pl = (PreviewCheckSyncPageTreeModel)model.Payload!;
                // This call is not awaited; a missing URL becomes an empty string.
                _owner.PagesAndPreview.PageTreeCheckSync(pl?.Url ?? string.Empty, pl?.Frame);
                break;
            }

        #endregion

            #region PreviewJsPostMessageToInnerIFrame

            case "PreviewJsPostMessageToInnerIFrame":
            {
                var pl = (PreviewJsPostMessageToInnerIFrameModel)model.Payload!;
                // A missing message becomes an empty string while the data may stay null.
                await _owner.PagesAndPreview.PreviewPostMessageToInnerIFrame(pl?.Message ?? string.Empty, pl?.Data);
                break;
            }

        #endregion

            #region default

            default:
                // Throwing here skips the re-render below, and the exception goes to whoever
                // awaited this method.
                throw new ArgumentOutOfRangeException(nameof(model.Message), model.Message, null);

            #endregion
        }

        // Reached after every matched case, including those that did nothing because the payload
        // was null.
        await _owner.InvokeAsyncStateHasChanged();
    }

        #endregion
}
