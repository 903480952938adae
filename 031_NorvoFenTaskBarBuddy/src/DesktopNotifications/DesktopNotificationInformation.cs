using System;
using System.Drawing;

namespace NorvoFen.TaskBarBuddy.DesktopNotifications
{
    /// <summary>
    /// What a desktop notification shows and what happens when it closes or its link is clicked.
    /// </summary>
    public sealed class DesktopNotificationInformation
    {
        /// <summary>
        /// A notification with the same ID is shown only once at a time.
        /// </summary>
        public string UniqueID { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Footer { get; set; }
        public string Url { get; set; }

        /// <summary>
        /// Seconds until the notification closes by itself; negative: it stays until closed.
        /// </summary>
        public int Timer { get; set; }

        public bool ShowCloseButton { get; set; }
        public bool ShowNorvoFenLogoImage { get; set; }
        public Image TeaserImage { get; set; }

        public Action<DesktopNotificationInformation, DesktopNotificationCloseReason> CloseAction { get; set; }
        public Action<DesktopNotificationInformation> UrlClickAction { get; set; }
    }
}
