/*
 * Handles server results that carry a disablePublish value by recording, on the loaded project,
 * whether publishing is forbidden. It also turns a publishing-forbidden exception into either a
 * plain warning box or a web dialog. When publishing is disabled, the full result list is stored
 * as JSON. HandlePublishingForbiddenException reads such JSON back as an InfoValue list and builds
 * the dialog through ResultHandlerWebDialog.BuildWebNotifyInfo.
 */
using Newtonsoft.Json;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.Main.WebNotifications.UI;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using Zeta.VoyagerLibrary.Core.Common;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace NorvoFen.Main.WebNotifications.ResultHandlers
{
    internal sealed class ResultHandlerEnableDisablePublish : ResultHandlerBase
    {
        public override bool CanHandle(InfoValue[] resultValues)
        {
            return !string.IsNullOrEmpty(resultValues.GetValue("disablePublish"));
        }
        public override bool DoHandle(InfoValue[] infoValues, InfoValue[] resultValues)
        {
            Enqueue(nameof(ResultHandlerEnableDisablePublish) + "." + nameof(DoHandle), () =>
            {
                bool disablePublish = ConvertHelper.ToBoolean(resultValues.GetValue("disablePublish"));

                string additionalJson =
                    disablePublish
                        ? getAdditionalJson(resultValues)
                        : null;

                var currentProjectLocal = MainHost.Instance.Project;
                // With no project, or one not yet loaded, the flag is dropped rather than stored.
                if (currentProjectLocal != null && currentProjectLocal.IsLoaded)
                    new PublishForbiddenController(currentProjectLocal).StorePublishingDisabled(disablePublish, additionalJson);
            });
            return true;
        }

        public static bool HandlePublishingForbiddenException(Exception x)
        {
            var publishForbiddenException = x as PublishForbiddenException;

            // This branch is also taken when x is not a PublishForbiddenException, because the
            // null-conditional access then yields null.
            if (string.IsNullOrEmpty(publishForbiddenException?.AdditionalJson))
            {
                //Sync Abwickeln
                var result = MainHost.Instance.MessageBoxShow(
                    new MessageBoxComponentInformation
                    {
                        Owner = MainHost.GetIntelligentActiveForm(),
                        Text = x.Message,
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Buttons = MessageBoxButtons.OKCancel,
                        Icon = MessageBoxIcon.Warning,
                    }.SetButtonText(DialogResult.Cancel, "Weitere Informationen"));

                // Cancel carries the more-information label, so choosing it runs the online
                // command, while OK just closes the box.
                if (result == DialogResult.Cancel)
                    MainHost.Instance.ExecuteOnlineCommand("PublishingDisabledMoreInformation",null);

                return true;
            }

            //Async
            var handler = new ResultHandlerEnableDisablePublish();
            // A fresh instance exists only to reach the instance method EnqueueAsync.
            // publishForbiddenException is non-null here, because its AdditionalJson was
            // non-empty.
            handler.EnqueueAsync(nameof(HandlePublishingForbiddenException), async () =>
            {
                var resultValues = JsonConvert.DeserializeObject<IList<InfoValue>>(publishForbiddenException.AdditionalJson);
                await WebNotificationWebDialogComponentHelper.ShowWebNotificationWebDialogComponentFromWinFormsIntelli(
                    ResultHandlerWebDialog.BuildWebNotifyInfo(resultValues),
                    "WebNotification anzeigen.");

                // Runs only after the dialog task has completed.
                CheckEnqueueExit(resultValues);
            });

            return true;
        }
        /// <summary>
        /// Serializes the whole result list, including the disablePublish entry itself.
        /// </summary>
        private static string getAdditionalJson(IList<InfoValue> infoValues)
        {
            return JsonConvert.SerializeObject(infoValues);
        }
    }
}
