/*
 * Turns licensing exceptions into user-facing reactions and error texts.
 * DoHandleLicensingException dispatches on the exception type and queues UI work on the host's
 * idle queue. That work then asks the main form's communication channel to run the licensing
 * wizard or an upgrade prompt, using the main component's modal and SweetAlert services.
 * GetExceptionText classifies an arbitrary exception and returns a displayable message along with
 * an activation error code. Messages that contain one of LicenseManager.ParseFields have a
 * bracketed code parsed out of them and mapped to a resource string.
 */
using CurrieTechnologies.Razor.SweetAlert2;
using System.Net;
using Zeta.VoyagerLibrary.Core.Sys;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.LicensingWizard;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Tools.Licensing;

internal static class LicensingExceptionController
{
    public static void DoHandleLicensingException(LicensingException licensingException)
    {
        // WebSelfcheckError and LicenseActivationFailed are handled by doing nothing, and any type
        // not listed throws ArgumentOutOfRangeException.
        switch (licensingException.Type)
        {
            case LicensingException.LicensingExceptionTypes.LicenseLimitExceeded:
                ShowLicenseLimitExceededNotification(licensingException);
                break;

            case LicensingException.LicensingExceptionTypes.ActivationToleranceExceeded:
                // The dialog is not shown directly: it is queued on the idle processor and then
                // run on the main form's side. Without a main form, nothing is shown for this case
                // or for LicenseKeyInvalid.
                MainHost.Instance.IdleQueueProcessor.AddAsync("LicensingException.LicensingExceptionTypes.ActivationToleranceExceeded", async () =>
                {
                    var form = MainHost.Instance.ApplicationContext?.MainForm;
                    if (form != null)
                    {
                        await form.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new()
                        {
                            Action = async (main) => await LicensingController.ShowLicenseDialog(main.Modal)
                        });
                    }
                });
                break;

            case LicensingException.LicensingExceptionTypes.LicenseKeyInvalid:
                MainHost.Instance.IdleQueueProcessor.AddAsync("LicensingException.LicensingExceptionTypes.LicenseKeyInvalid", async () =>
                {
                    var form = MainHost.Instance.ApplicationContext?.MainForm;
                    if (form != null)
                    {
                        await form.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new()
                        {
                            Action = async (main) => await LicensingController.ShowLicenseDialog(main.Modal)
                        });
                    }
                });
                break;

            case LicensingException.LicensingExceptionTypes.WebSelfcheckError:
                break;

            case LicensingException.LicensingExceptionTypes.LicenseActivationFailed:
                break;

            default: throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Unlike the other queued cases, this one still informs the user when there is no main form,
    /// by using the WinForms fallback dialog owned by the active form.
    /// </summary>
    private static void ShowLicenseLimitExceededNotification(LicensingException licensingException)
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync("LicensingException.LicensingExceptionTypes.LicenseLimitExceeded", async () =>
        {
            var form = MainHost.Instance.ApplicationContext?.MainForm;

            if (form != null)
            {
                // The lambda captures the exception, so its limit count and feature name are read
                // when the queued action runs.
                await form.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new()
                {
                    Action = async (main) => await LicenseUpgradeNotificationHelper.ShowLicenseLimitExceededAsync(
                        main.Modal, 
                        main.Swal, 
                        licensingException.Args.LicenseLimitCount, 
                        licensingException.Args.FeatureTypeUIName)
                });
            }
            else
            {
                LicenseUpgradeNotificationHelper.ShowLicenseLimitExceededFallback(
                    MainHost.GetIntelligentActiveForm(),
                    licensingException.Args.LicenseLimitCount, 
                    licensingException.Args.FeatureTypeUIName);
            }
        });
    }

    /// <summary>The text of the exception, as <see cref="GetExceptionText(Exception, bool, out LicenseActivationFailedException.LicenseActivationFailedErrorCode, bool)"/> without the error code and extended internet text.</summary>
    internal static string? GetExceptionText(Exception ex, bool emptyIfUnknown) =>
        GetExceptionText(ex, emptyIfUnknown, out _, false);

    /// <summary>
    /// The checks run in order and the first match wins, so a message containing a parse field is
    /// decoded even when the exception is a WebException. lastErrorCode is UnknownError on every
    /// path except the decoded one.
    /// </summary>
    internal static string? GetExceptionText(Exception ex, 
        bool emptyIfUnknown, 
        out LicenseActivationFailedException.LicenseActivationFailedErrorCode lastErrorCode,
        bool wantExtendedInternetText)
    {
        foreach (string field in LicenseManager.ParseFields)
        {
            if (ex.Message.Contains(field))
            {
                return dispatchLicenseActivationFailedErrorCode(ex, out lastErrorCode);
            }
        }
        // The exact-type comparisons do not match derived types, so a subclass of WebException
        // falls through to the final unknown case.
        if (ex.GetType() == typeof(WebException))
        {
            lastErrorCode = LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownError;
            return ex.Message;
        }

        if (ex.GetType() == typeof(MustHaveInternetConnectionException))
        {
            lastErrorCode = LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownError;
            // Without the extended text, the exception's own message is returned.
            if (!wantExtendedInternetText)
                return ex.Message;

            return
                "Sie sind nicht mit dem Internet verbunden. Bitte aktivieren Sie NorvoFen per E-Mail." +
                Environment.NewLine +
                Environment.NewLine +
                "Klicken Sie dazu auf 'Weiter'.";
        }

        // Only an exception whose runtime type is exactly Exception reaches this branch, and its
        // message goes through CleanupSoapExceptionMessage.
        if (ex.GetType() == typeof(Exception))
        {
            lastErrorCode = LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownError;
            return ExceptionHelper.CleanupSoapExceptionMessage(ex);
        }

        lastErrorCode = LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownError;
        // With emptyIfUnknown, unrecognised exceptions give null instead of their message.
        if (emptyIfUnknown)
            return null;

        return ex.Message;
    }

    private static string dispatchLicenseActivationFailedErrorCode(
        Exception exception, 
        out LicenseActivationFailedException.LicenseActivationFailedErrorCode lastErrorCode)
    {
        // Takes the text between the first "[" and the first "]". For example, with "[" at index 5
        // and "]" at index 16, it starts at 6 with length 16 - 5 - 1 = 10, giving "KeyInvalid".
        string code = exception.Message.Substring(exception.Message.IndexOf("[", StringComparison.Ordinal) + 1, 
            (exception.Message.IndexOf("]", StringComparison.Ordinal) - exception.Message.IndexOf("[", StringComparison.Ordinal)) - 1);
        // Enum.Parse throws ArgumentException if the bracketed text is not a member name of the
        // error code enum.
        var result = (LicenseActivationFailedException.LicenseActivationFailedErrorCode)Enum.Parse(typeof(LicenseActivationFailedException.LicenseActivationFailedErrorCode), code);
        lastErrorCode = result;

        // Each listed code maps to its own resource string; any other enum value throws
        // ArgumentOutOfRangeException.
        string message = result switch
        {
            LicenseActivationFailedException.LicenseActivationFailedErrorCode.UnknownError => Resources.UnknownError,
            LicenseActivationFailedException.LicenseActivationFailedErrorCode.KeyInvalid => Resources.KeyInvalid,
            LicenseActivationFailedException.LicenseActivationFailedErrorCode.KeyDoesNotExist => Resources.KeyDoesNotExist,
            LicenseActivationFailedException.LicenseActivationFailedErrorCode.InvalidInstallationID => Resources.InvalidInstallationID,
            LicenseActivationFailedException.LicenseActivationFailedErrorCode.LicenseDeactivated => Resources.SR_LicenseDeactivated,
            LicenseActivationFailedException.LicenseActivationFailedErrorCode.NoMoreActivationsPossible => Resources.TooManyActivations,
            LicenseActivationFailedException.LicenseActivationFailedErrorCode.NoMoreDifferentActivationsPossible => Resources.TooManyDifferentActivations,
            _ => throw new ArgumentOutOfRangeException()
        };

        return message;
    }
}
