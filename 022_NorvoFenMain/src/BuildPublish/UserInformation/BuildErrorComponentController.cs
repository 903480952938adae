/*
 * Shows a build or publish error to the user on the UI thread, picking one of three paths: a
 * hosting-quota notice, a plain message box for render-script notifications, or the full
 * build-error component. The first two paths return at once. The full component is queued on the
 * idle queue, and a hash of the error's trace text, guarded by a lock, keeps an identical error
 * from being queued again while an earlier one is still pending or showing.
 */
namespace NorvoFen.Main.BuildPublish.UserInformation;

using System.Windows.Forms;
using Blazored.Modal.Services;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.UI.UserInformation;
using NorvoFen.Main.Publishing.Notifications;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

static class BuildErrorComponentController
{
    /// <summary>
    /// Guards the read-compare-write of previousFullErrorTextHash, because ShowErrorToUser can run
    /// on the caller's thread when there is no active form.
    /// </summary>
    static readonly Lock Lock = new Lock();

    /// <summary>
    /// Hash of the trace text of the error dialog that is queued or showing; 0 means none is
    /// pending. A text whose hash happens to be 0 is therefore never suppressed.
    /// </summary>
    static int previousFullErrorTextHash;

    public static void ShowErrorToUser(Exception error, Action forceShowLogForm = null)
    {
        // With no active form the dialog logic runs on the calling thread; otherwise the call
        // blocks until the UI thread has run it.
        Control parentForm = MainHost.GetIntelligentActiveForm();
        if (parentForm == null)
        {
            showWithOwner();
        }
        else
        {
            parentForm.InvokeOnUiThread(InvokeMode.Blocking, showWithOwner);
        }

        void showWithOwner()
        {
            // Quota errors skip the hash check. They use the modal notice flow when the main form
            // and a modal service exist, and fall back to a plain message box otherwise.
            if (BuildErrorMessageInfoHelper.IsQuotaException(error))
            {
                MainShellForm ownerfrm = MainHost.Instance.ApplicationContext?.MainForm;
                if (ownerfrm != null)
                {
                    MainHost.Instance.IdleQueueProcessor.AddAsync("Producer-hosting quota notice.", async () =>
                    {
                        IModalService modalService = ownerfrm.Context.Communication.OnGetModalService?.Invoke();
                        if (modalService != null)
                        {
                            await ProducerHostingPublishNoticeFlowHelper.HandleQuotaExceededAsync(modalService, ownerfrm);
                        }
                        else
                        {
                            PublishNotifyBeforeController.ShowQuotaExceededFallbackMessageBox(parentForm);
                        }
                    });
                }
                else
                {
                    PublishNotifyBeforeController.ShowQuotaExceededFallbackMessageBox(parentForm);
                }

                return;
            }

            // Render-script notifications show only the extracted message text, synchronously, and
            // never reach the build-error component.
            if (RenderScriptNotifyException.IsRenderScriptNotifyException(error))
            {
                MainHost.Instance.MessageBoxShow(new MessageBoxComponentInformation
                {
                    Owner = parentForm,
                    Text = RenderScriptNotifyException.ExtractMessage(error?.Message),
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.OK,
                    Icon = MessageBoxIcon.Error,
                    DefaultButton = MessageBoxDefaultButton.Button1
                });
                return;
            }

            BuildErrorMessageInfo errorMessageInfo = BuildErrorMessageInfoHelper.MakeErrorMessageInfo(error);
            // Prefers the interpreter exception when there is one, so the trace and hash describe
            // the script error rather than its wrapper.
            Exception exceptionForMessage = errorMessageInfo.Exception?.GetInterpreterException() ?? errorMessageInfo.Exception;
            string fullErrorText = Logger.MakeTraceMessage(exceptionForMessage);
            using (Lock.EnterScope())
            {
                int fullErrorTextHash = fullErrorText.GetHashCode();
                // Skips this error when the same trace text is already queued. For example, two
                // failures with identical text arriving before the first dialog closes give only
                // one dialog.
                if (previousFullErrorTextHash != 0 && previousFullErrorTextHash == fullErrorTextHash)
                {
                    LogAndTraceHelper.LogInfo("Überspringe exakt gleiche Fehlermeldung und zeige Build-Error-Dialog nicht erneut an.");
                    return;
                }

                previousFullErrorTextHash = fullErrorTextHash;
            }

            MainHost.Instance.IdleQueueProcessor.AddAsync("Fehler anzeigen.", async () =>
            {
                try
                {
                    await BuildErrorComponentHelper.ShowBuildErrorComponentFromWinFormsIntelli(
                        errorMessageInfo,
                        forceShowLogForm,
                        "Fehler anzeigen.");
                }
                finally
                {
                    // Cleared in finally, even if showing fails, so later errors, including the
                    // same text, can be shown again.
                    previousFullErrorTextHash = 0;
                }
            });
        }
    }
}
