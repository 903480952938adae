/*
 * Shows a build error to the user on the UI thread by picking one of three displays: a quota
 * message box, a plain error message box for render-script notify errors, or the detailed
 * BuildErrorForm. ShowErrorToUser runs the local function directly when there is no active form;
 * otherwise it queues it on that form's UI thread. The detailed form is initialized under a shared
 * static lock. It is then shown modally when at most one non-modal window is open, and modeless
 * otherwise.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;

namespace NorvoFen.Main.BuildPublish.UserInformation;

internal static class BuildErrorFormController
{
    /// <summary>
    /// Shared by every call, so only one BuildErrorForm is initialized at a time.
    /// </summary>
    private static readonly Lock Lock = new();

    public static void ShowErrorToUser(Exception error, BuildErrorForm.ShowLogWindowDelegate forceShowLogForm = null)
    {
        // May be null; the error is then shown on the caller's thread, and the later Invoke
        // targets the new form itself.
        var parentForm = MainHost.GetIntelligentActiveForm();

        if (parentForm == null)
        {
            showErrorInternal();
        }
        else
        {
            // BeginInvoke does not wait, so ShowErrorToUser returns before the error is displayed.
            FormHelper.InvokeOnUiThread(
                parentForm,
                InvokeMode.BeginInvoke,
                showErrorInternal);
        }

        return;

        void showErrorInternal()
        {
            if (BuildErrorMessageInfoHelper.IsQuotaException(error))
            {
                ProducerHostingQuotaExeededMessageBoxForm.ShowAsMessageBox(parentForm);
                return;
            }

            if (RenderScriptNotifyException.IsRenderScriptNotifyException(error))
            {
                MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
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

            var form = new BuildErrorForm();
            // Set only on the modal path: a modeless form stays open after this method returns and
            // must not be disposed here.
            var wantDispose = false;

            try
            {
                using (Lock.EnterScope())
                {
                    var didInitialize = form.Initialize(
                        BuildErrorMessageInfoHelper.MakeErrorMessageInfo(error),
                        forceShowLogForm);

                    // When initialization declines, nothing is shown and the finally block leaves
                    // the form undisposed.
                    if (!didInitialize)
                        return;
                }

                // Modal forms are not counted; example: only the main window open gives 1 and a
                // modal dialog, while a second modeless window gives 2 and a modeless form.
                var nonModalCount = getNonModalWindowCount();
                var redirectedForm = form;

                // Invoke blocks until the lambda finishes, so on the modal path the finally block
                // runs only after the dialog closes.
                FormHelper.InvokeOnUiThread(
                    parentForm ?? redirectedForm,
                    InvokeMode.Invoke,
                    () =>
                    {
                        if (nonModalCount <= 1)
                        {
                            // show modal dialog
                            wantDispose = true;
                            redirectedForm.ShowDialog(parentForm);
                        }
                        else
                            redirectedForm.Show(); // show modeless
                    });
            }
            finally
            {
                if (wantDispose)
                    form.Dispose();
            }
        }
    }

    private static int getNonModalWindowCount() =>
        Application.OpenForms
            .Cast<Form>()
            .Count(form => !form.Modal);
}
