/*
 * Handles the disableProjectLoad result value by recording whether project loading is forbidden,
 * and turns a later load-forbidden exception into a dialog for the user. When loading is disabled,
 * the full result values are stored as JSON beside the flag. On the exception path, JSON that is
 * present is read back as InfoValue entries, shown as a web notification dialog and checked for a
 * timed exit. Without that JSON, a warning box is shown instead.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Loading;
using NorvoFen.Main.WebNotifications.UI;
using NorvoFen.Main.UI.MessageBoxes;

namespace NorvoFen.Main.WebNotifications.ResultHandlers;

internal sealed class ResultHandlerEnableDisableProjectLoad : ResultHandlerBase
{
    public override bool CanHandle(InfoValue[] resultValues)
    {
        return !string.IsNullOrEmpty(resultValues.GetValue("disableProjectLoad"));
    }

    public override bool DoHandle(
        InfoValue[] infoValues,
        InfoValue[] resultValues)
    {
        // Runs at once rather than through the idle queue, and the result is always reported as
        // handled.
        action();
        return true;

        void action()
        {
            var isDisable = resultValues.GetValue("disableProjectLoad").ToBoolean();

            // Only a disable keeps the result values; enabling stores null in place of the JSON.
            string additionalJson = isDisable ? getAdditionalJson(resultValues) : null;

            var instanceLoader = new ProjectLoadForbiddenController(
                MainHost.Instance.Project);

            instanceLoader.StoreProjectLoadDisabled(isDisable, additionalJson);
        }
    }

    public static bool HandleProjectLoadForbiddenException(Exception x)
    {
        var exception = x as ProjectLoadForbiddenException;

		// Also taken when x is not a ProjectLoadForbiddenException, because the null-conditional
		// then yields null; x.Message supplies the text in that case.
		if (string.IsNullOrEmpty(exception?.AdditionalJson))
		{
			var dialogResult = MainHost.Instance.MessageBoxShow(
				new NorvoFen.Main.UI.MessageBoxes.MessageBoxComponentInformation()
				{
					Owner = MainHost.GetIntelligentActiveForm(),
					Text = x.Message,
					Caption = RuntimeBase.Configuration.RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = System.Windows.Forms.MessageBoxButtons.OKCancel,
					Icon = System.Windows.Forms.MessageBoxIcon.Warning,
				}
				.SetButtonText(
				System.Windows.Forms.DialogResult.Cancel,
				"Weitere Informationen")
			);

			// The relabelled Cancel button stands for more information, so choosing it runs the
			// online command instead of just closing.
			if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
			{
				MainHost.Instance.ExecuteOnlineCommand(
					"ProjectLoadDisabledMoreInformation");
			}

			return true;
        }

		action();

		return true;

		void action()
		{
			var infoValues = JsonConvert.DeserializeObject<IList<InfoValue>>(
				exception.AdditionalJson);

			bool result = WebNotificationWebDialogComponentHelper.ShowWebNotificationWebDialogComponentFromWinFormsIntelliBlocking(
				ResultHandlerWebDialog.BuildWebNotifyInfo(infoValues));

			// Lets an exitProgramAfterSeconds entry in the stored values schedule a program exit
			// once the blocking dialog call has returned.
			CheckEnqueueExit(infoValues);
		}
	}

    private static string getAdditionalJson(IList<InfoValue> infoValues)
    {
        return JsonConvert.SerializeObject(infoValues);
    }
}
