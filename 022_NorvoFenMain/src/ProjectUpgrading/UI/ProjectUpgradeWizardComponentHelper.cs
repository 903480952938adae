/*
 * Shows the project upgrade wizard as a Blazored modal and turns its outcome into a
 * ProjectUpgradeWizardComponentResult. The WinForms entry point hands the call to the main
 * window's web UI through an async action message and returns what the modal produced.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using System.Windows.Forms;
using System.Configuration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.ProjectUpgrading.UI;

public static class ProjectUpgradeWizardComponentHelper
{
    public static async Task<ProjectUpgradeWizardComponentResult>
ShowProjectUpgradeWizardComponent(
    this IModalService modal,
    ProjectUpgradeWizardComponentInformation information)
    {


        // When the autoConfirmUpgradeProject app setting is true, a copy with
        // ShouldAskConfirmation set to false is shown instead; all other fields are copied
        // unchanged.
        var effectiveInformation = ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["autoConfirmUpgradeProject"])
            ? (new ProjectUpgradeWizardComponentInformation()
                {
                    ShouldAskConfirmation = false,
                    IsMajorUpgrade = information.IsMajorUpgrade,
                    CanCancelUpgrade = information.CanCancelUpgrade,
                    ProjectName = information.ProjectName,
                    ProcessingText = information.ProcessingText,
                    PerformUpgradeAsync = information.PerformUpgradeAsync
                })
            : information;

        var resultModal = await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            var modalOptions = new ModalOptions
            {
                UseCustomLayout = true,
            };

            var parameters = new ModalParameters();
            parameters.Add("Information", effectiveInformation);

            // The information reaches the component as its "Information" parameter.
            var result = modal.Show<ProjectUpgradeWizardComponent>(string.Empty, parameters, modalOptions);
            return await result.Result;
        });
        // A cancelled modal and a modal closed without result data both become a Cancel result.
        if (resultModal.Cancelled)
        {
            return new ProjectUpgradeWizardComponentResult() { Result = DialogResult.Cancel };
        }

        var res = resultModal.GetData<ProjectUpgradeWizardComponentResult>();
        if (res == null)
        {
            res = new ProjectUpgradeWizardComponentResult { Result = DialogResult.Cancel };
        }
        return res;
    }


    public static async Task<ProjectUpgradeWizardComponentResult>
ShowProjectUpgradeWizardComponentFromWinFormsIntelli(
    ProjectUpgradeWizardComponentInformation information,
    string description = "Projekt aktualisieren.")
    {

        // Without a main window no modal can be shown, so Cancel is returned at once.
        var mainWindow = MainHost.Instance.ApplicationContext?.MainForm;
        if (mainWindow == null)
        {
            return new ProjectUpgradeWizardComponentResult() { Result = DialogResult.Cancel };
        }

        // Starts as Cancel and is replaced only when the posted action has run
        // ShowProjectUpgradeWizardComponent before the return below.
        ProjectUpgradeWizardComponentResult result = new ProjectUpgradeWizardComponentResult() { Result = DialogResult.Cancel };
        await mainWindow.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
        {
            Description = description,
            Action = async main =>
            {
                result = await ShowProjectUpgradeWizardComponent(main.Modal, information);
            },
        });
        return result;
    }
}
