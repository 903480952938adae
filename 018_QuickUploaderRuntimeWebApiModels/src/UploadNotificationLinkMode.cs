/*
 * Automatic is 0, so an unset NotificationLinkMode in a request means Automatic.
 */
namespace QuickUploader.RuntimeWebApiModels
{
    public enum UploadNotificationLinkMode
    {
        Automatic = 0,
        Channel = 10,
        Upload = 20
    }
}
