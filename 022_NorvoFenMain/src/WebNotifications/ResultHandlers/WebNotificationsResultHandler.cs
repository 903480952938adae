/*
 * Passes a server result to every registered handler whose CanHandle accepts it, not just the
 * first. One result can therefore both show a dialog and change the publishing flag. Handlers run
 * in array order.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using System.Windows.Forms;

namespace NorvoFen.Main.WebNotifications.ResultHandlers
{
    internal static class WebNotificationsResultHandler
    {
        static readonly ResultHandlerBase[] AllHandlers = new ResultHandlerBase[]
        {
            new ResultHandlerWebDialog(),
            new ResultHandlerMessageBox(),
            new ResultHandlerNotifyBar(),
            new ResultHandlerEnableDisablePublish(),
            new ResultHandlerEnableDisableProjectLoad(),
        };

        public static bool HandleResult(InfoValue[] inputValues, InfoValue[] resultValues)
        {
            // While the app is exiting or in non-blocking GUI mode, no handler is consulted and
            // false is returned.
            if (MainHost.Instance.IsExiting || MainHost.Instance.IsNonblockingGui)
                return false;

            var rvl = false;

            foreach (var currentResultHandler in AllHandlers)
            {
                if (!currentResultHandler.CanHandle(resultValues))
                    continue;

                var currentResult = currentResultHandler.DoHandle(inputValues, resultValues);

                // The result is true if at least one matching handler reported true.
                if (currentResult)
                    rvl = true;
            }

            return rvl;
        }
    }
}
