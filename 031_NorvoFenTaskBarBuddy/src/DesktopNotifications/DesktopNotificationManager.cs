using System;
using System.Linq;
using NorvoFen.TaskBarBuddy.DesktopNotifications.Impl.OwnerDrawn;

namespace NorvoFen.TaskBarBuddy.DesktopNotifications
{
    /// <summary>
    /// Shows desktop notifications (owner-drawn, above the notification area); call on the UI thread.
    /// </summary>
    public sealed class DesktopNotificationManager
    {
        /// <summary>
        /// Shows the notification unless one with the same unique ID is showing.
        /// </summary>
        /// <returns>True when it was shown.</returns>
        public bool CheckShowNotification(DesktopNotificationInformation information)
        {
            if (!string.IsNullOrEmpty(information.UniqueID) &&
                Notification.GetAllShowingUniqueIDs().Any(id => string.Equals(id, information.UniqueID, StringComparison.OrdinalIgnoreCase)))
            {
                return false;
            }

            var notification = new Notification(
                information,
                information.Timer,
                FormAnimator.AnimationMethod.Fade,
                FormAnimator.AnimationDirection.Up);
            notification.Show();
            return true;
        }

        public int GetOpenNotificationCount() => Notification.GetAllShowingUniqueIDs().Length;
    }
}
