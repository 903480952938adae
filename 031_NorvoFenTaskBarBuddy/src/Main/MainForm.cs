using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.Base;
using NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking;
using NorvoFen.TaskBarBuddy.Processing.News;
using NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration;
using NorvoFen.TaskBarBuddy.Processing.TimePlanning;

namespace NorvoFen.TaskBarBuddy.Main
{
    /// <summary>
    /// The buddy's hidden main window: its icon in the notification area (menu: open the main program,
    /// exit) and the timer that starts the background jobs and checks for a terminate request.
    /// </summary>
    public sealed class MainForm : FormBase
    {
        /// <summary>
        /// The jobs keep their own intervals; the timer only gives them the chance to start. A terminate
        /// request is seen within this time, before 005 IxdeRix, which waits 4 seconds, ends the program hard.
        /// </summary>
        private const int TickIntervalMilliseconds = 2000;

        private readonly NotifyIcon notifyIcon;
        private readonly System.Windows.Forms.Timer workTimer;

        public static MainForm Instance { get; private set; }

        public MainForm()
        {
            Instance = this;

            var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Icon = (Icon)resources.GetObject("$this.Icon");
            Text = RuntimeBaseConfiguration.ApplicationTitle;
            ShowInTaskbar = false;
            WindowState = FormWindowState.Minimized;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;

            var menu = new ContextMenuStrip();
            menu.Items.Add(RuntimeBaseConfiguration.ApplicationTitle + " öffnen", null, (_, _) => ProducerMainAppStarter.OpenExistingOrNewNorvoFenInstance());
            menu.Items.Add("Beenden", null, (_, _) => Close());

            notifyIcon = new NotifyIcon
            {
                Icon = Icon,
                Text = RuntimeBaseConfiguration.ApplicationTitle,
                ContextMenuStrip = menu,
                Visible = true
            };
            notifyIcon.DoubleClick += (_, _) => ProducerMainAppStarter.OpenExistingOrNewNorvoFenInstance();

            workTimer = new System.Windows.Forms.Timer { Interval = TickIntervalMilliseconds };
            workTimer.Tick += workTimer_Tick;
        }

        /// <summary>
        /// The window is hidden at once; the form lives for its icon, its timer and as the UI thread's
        /// owner of the notifications. It is shown (minimized, outside the taskbar) for that first moment
        /// only, because Mono's WinForms runs a thread's timers only once one of its windows was shown.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (!IsHandleCreated)
            {
                CreateHandle();
                workTimer.Start();
                LogAndTraceHelper.LogInfo("Taskbar Buddy main window created, background jobs started.");
                base.SetVisibleCore(value);
            }

            base.SetVisibleCore(false);
        }

        private void workTimer_Tick(object sender, EventArgs e)
        {
            // A terminate request (terminate file) throws TerminateAppException, which ends the program.
            TaskBarBuddyHost.Current.CheckTerminate();

            if (TaskBarBuddyHost.Current.IsExiting)
            {
                return;
            }

            _ = NewsPoller.CheckPollNews();
            _ = NewsTestModeManager.CheckShowNotifications();
            _ = TbbTimePlanningManager.CheckStartReminders();
            _ = TbbHyperLinkCheckingManager.CheckStartScanning();
            _ = TbbScreenshotGenerationManager.CheckStartGenerating();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            workTimer.Stop();
            notifyIcon.Visible = false;
            notifyIcon.Dispose();
            base.OnFormClosed(e);
        }
    }
}
