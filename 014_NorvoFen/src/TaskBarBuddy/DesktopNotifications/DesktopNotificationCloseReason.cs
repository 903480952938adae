/*
 * Enumerates why a notification closed: user clicks, timer expiry, or program exit.
 */
namespace NorvoFen.TaskBarBuddy.DesktopNotifications
{
  public enum DesktopNotificationCloseReason
  {
	UserClickedOnLink,
	UserClickedOnNonLinkText,
	UserClickedOnCloseButton,
	Timer,
	ProgramClosed,
  }
}
