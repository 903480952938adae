/*
 * Decides when to show the first-start introduction dialog and supplies its start URL.
 * CheckShowNotificationBarMoreInfo only queues DoShowDialog on the idle queue, so the dialog opens
 * later. DoShowDialog checks server reachability again, then opens the modal form or shows a
 * warning. The form uses GetUrl both for its entry page and when Navigate receives a blank URL.
 */
namespace NorvoFen.Main.Main.MainWindow.FirstStartIntroduction
{
    using System.Windows.Forms;
    using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
    using NorvoFen.Main.AppHost;
    using NorvoFen.Main.WebAccess;
    using NorvoFen.RuntimeApp.AppHost;
    using NorvoFen.RuntimeBase.Configuration;
    using Zeta.VoyagerLibrary.Core.Common;
    using Zeta.VoyagerLibrary.Core.Tools.Storage;

    internal static class FirstStartIntroductionHelper
    {
        private static bool alwaysShowFirstStartNotificationBar
        {
            get
            {
                // A persisted setting that lets the checks below run even when this is not the
                // first start.
                return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("alwaysShowFirstStartNotificationBar"));
            }
        }

        /// <summary>
        /// Queue <see cref="DoShowDialog"/> on first start.
        /// </summary>
        public static void CheckShowNotificationBarMoreInfo()
        {
            if (SeoReleatedStatistics.Instance.IsFirstStart || alwaysShowFirstStartNotificationBar)
            {
                // When MainHost.Instance is null this condition is true, so the remaining checks
                // still run.
                if (!(MainHost.Instance?.IsNonblockingGui ?? false))
                {
                    if (InternetConnectionChecker.IsZetaWebServerAvailable(false, false))
                    {
                        // The dialog is queued rather than shown directly; if MainHost.Instance or
                        // its queue is null, nothing is queued.
                        MainHost.Instance?.IdleQueueProcessor?.Enqueue(DoShowDialog);
                    }
                }
            }
        }

        /// <summary>
        /// Do show dialog <see cref="FirstStartIntroductionForm"/>.
        /// </summary>
        public static void DoShowDialog()
        {
            // Reachability is checked again at display time, with a different second argument than
            // the check that queued this call.
            if (InternetConnectionChecker.IsZetaWebServerAvailable(false, true))
            {
                using (var f = new FirstStartIntroductionForm())
                {
                    // Shown modally over the main form; the using block disposes the form once it
                    // closes.
                    f.ShowDialog(MainHost.Instance?.ApplicationContext?.MainForm);
                }
            }
            else
            {
                MainHost.Instance?.MessageBoxShow(new MyMessageBoxInformation()
                {
                    Owner = MainHost.GetIntelligentActiveForm(),
                    Text = "Zum Anzeigen der Einführung muss Ihr Computer mit dem Internet verbunden sein.",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.OK,
                    DefaultButton = MessageBoxDefaultButton.Button1,
                    Icon = MessageBoxIcon.Warning,
                });
            }
        }

        /// <summary>
        /// Get url to navigate to.
        /// </summary>
        /// <returns>The url.</returns>
        public static string GetUrl()
        {
            string url = RuntimeAppBaseHost.GetOnlineCommandUrl("help-firststart-introduction-url-mainform");

            // If MainHost.Instance is null, url becomes null and null is returned.
            url = MainHost.Instance?.ExpandCommonUrlParameters(url);

            return url;
        }
    }
}
