/*
 * Raises the project-published event on the main shell form by handing the work to MainHost's
 * IdleQueueProcessor under a label instead of raising it directly.
 */
namespace NorvoFen.Main.BuildPublish.Helper
{
    using System;

    using NorvoFen.CommonInterfaces;
    using NorvoFen.Main.AppHost;
    using NorvoFen.Main.Shell.MainWindow;

    public static class PublishNotifyHelper
    {
        #region DISTRIBUTION VERSION

        /// <summary>
        /// Setzt nach dem Publish ein Publish-End-Event an alle Interessierten ab, hier an den MainForm.
        /// </summary>
        public static void NotifyProjectPublished()
        {
            MainHost.Instance.IdleQueueProcessor.Add("Notify nach Publish.", () =>
            {
                MainApplicationContext? applicationContext = MainHost.Instance.ApplicationContext;

                // These checks run when the queued action executes, not when it is added. A
                // context or form that is gone by then is skipped silently.
                if (applicationContext is null)
                {
                    return;
                }

                MainShellForm? mainForm = applicationContext.MainForm;

                if (mainForm is null)
                {
                    return;
                }

                mainForm.Context.Communication.OnProjectPublished.Raise(null, EventArgs.Empty);
            });
        }

        #endregion DISTRIBUTION VERSION
    }
}
