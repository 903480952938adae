/*
 * Dispatches actions that arrive through the application's URI scheme, keyed by the URI's first
 * part. HasAnythingToDo only tests that this part is present. DoHandle maps three known values to
 * UI actions: the license dialog and the program tab are queued on the idle queue and forwarded to
 * the main window's web view communication. Support information is collected on the UI thread of
 * the active form.
 */
using System.Windows.Forms;
using Microsoft.AspNetCore.Components;

using NorvoFen.CommonInterfaces;

using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Tools.Licensing;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.Program.SupportInformation;
using NorvoFen.Main.ErrorHandling.UI.TextView;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Navigation;

using NorvoFenUriSchemeHandler.Helper;

using ZetaShortPaths;

namespace NorvoFen.Main.UriSchemeHandling;

public static class GeneralUriSchemeHandler
{
    #region HasAnythingToDo()

    public static bool HasAnythingToDo(UriSchemaActionObjectInfo info)
    {
        // A missing or empty first part means there is no action.
        string actionHost = info.GetPart(0, null);
        bool result = !string.IsNullOrEmpty(actionHost);
        return result;
    }

    #endregion

    #region DoHandle()

    // ReSharper disable once StringLiteralTypo
    public static bool DoHandle(UriSchemaActionObjectInfo info)
    {
        // Matching is exact and case-sensitive, and an unknown or null part returns false. True is
        // returned as soon as work is queued, even if the main form later turns out to be missing
        // and the queued action does nothing.
        string actionHost = info.GetPart(0, null);
        switch (actionHost)
        {
            case "enterlicensenumber":
            {
                // The second URI part is handed to the license dialog and is null when the URI has
                // no second part.
                string licenseNumber = info.GetPart(1, null);
                MainHost.Instance.IdleQueueProcessor.AddAsync("Lizenzdialog", async () =>
                {
                    MainShellForm mainForm = MainHost.Instance.ApplicationContext?.MainForm;
                    if (mainForm != null)
                    {
                        EventCallback<AsyncActionMessageFromWinFormsModel> action = mainForm.Context.Communication.OnAsyncActionMessageFromWinForms;
                        await action.InvokeAsync(new AsyncActionMessageFromWinFormsModel
                        {
                            Action = async main => 
                                await LicensingController.ShowLicenseDialog(main.Modal, false, licenseNumber, true)
                        });
                    }
                });
                return true;
            }
            case "aboutform":
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("Programm-Registerkarte", async () =>
                {
                    MainShellForm mainForm = MainHost.Instance.ApplicationContext?.MainForm;
                    if (mainForm != null)
                    {
                        EventCallback<AsyncActionMessageFromWinFormsModel> action = mainForm.Context.Communication.OnAsyncActionMessageFromWinForms;
                        await action.InvokeAsync(new AsyncActionMessageFromWinFormsModel
                        {
                            Description = "URI-Schema: Programm-Registerkarte öffnen",
                            Action = async main =>
                            {
                                // The program tab is selected only when the left navigation
                                // exists.
                                if (main.LeftNavigation != null)
                                    await main.LeftNavigation.Select(MenuItemKind.Program);
                            }
                        });
                    }
                });
                return true;
            }
            case "supportinfo":
            {
                Form currentActiveForm = MainHost.GetIntelligentActiveForm();
                // Invoked synchronously, so DoHandle returns only after the support text is
                // collected and the text view is queued.
                FormHelper.InvokeOnUiThread(currentActiveForm, InvokeMode.Synchronous, () =>
                {
                    string text = new SupportInformationCollector(MainHost.Instance).GetText();
                    TextViewComponentHelper.QueueShowTextViewComponentFromWinForms(text, "Support-Informationen");
                });
                return true;
            }
            default:
                return false;
        }
    }

    #endregion

}
