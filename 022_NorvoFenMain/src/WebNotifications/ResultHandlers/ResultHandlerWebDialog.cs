/*
 * Shows a web dialog for server results whose resultType is webDialog. It also builds the dialog
 * settings from result values, both for this handler and for the publishing-forbidden path in
 * ResultHandlerEnableDisablePublish. Numbers and flags are parsed with the invariant culture, so
 * server values read the same under any system locale.
 */
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.Main.WebNotifications.UI;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace NorvoFen.Main.WebNotifications.ResultHandlers
{
    internal sealed class ResultHandlerWebDialog : ResultHandlerBase
    {
        public override bool CanHandle(InfoValue[] resultValues)
        {
            return resultValues.GetValue("resultType").EqualsNoCase("webDialog");
        }
        public override bool DoHandle(InfoValue[] infoValues, InfoValue[] resultValues)
        {
            // EnqueueAsync is used because showing the dialog is awaited, and CheckEnqueueExit
            // runs only once that task completes.
            EnqueueAsync(nameof(ResultHandlerWebDialog) + "." + nameof(DoHandle), async () =>
            {
                await WebNotificationWebDialogComponentHelper.ShowWebNotificationWebDialogComponentFromWinFormsIntelli(
                    BuildWebNotifyInfo(resultValues),
                    "WebNotification anzeigen.");

                CheckEnqueueExit(resultValues);
            });
            return true;
        }
        /// <summary>
        /// Takes IList rather than an array, so a list deserialized from JSON can be passed as well
        /// as the raw result array.
        /// </summary>
        internal static WebNotifyFormInformation BuildWebNotifyInfo(IList<InfoValue> infoValues)
        {
            WebNotifyFormInformation result = new WebNotifyFormInformation
            {
                Url = getUrl(infoValues),
                ShowFooterButtons = getShowFooterButtons(infoValues),
                Height = ConvertHelper.ToInt32(infoValues.GetValue("height"), CultureInfo.InvariantCulture),
                Width = ConvertHelper.ToInt32(infoValues.GetValue("width"), CultureInfo.InvariantCulture),
                SizeInPercentage = ConvertHelper.ToBoolean(infoValues.GetValue("sizeInPercentage"), CultureInfo.InvariantCulture),
            };

            return result;
        }
        private static string getUrl(IEnumerable<InfoValue> infoValues)
        {
            return infoValues.GetValue("url");
        }
        private static bool getShowFooterButtons(IEnumerable<InfoValue> infoValues)
        {
            return ConvertHelper.ToBoolean(
                infoValues.GetValue("showFooterButtons"),
                CultureInfo.InvariantCulture);
        }
    }
}
