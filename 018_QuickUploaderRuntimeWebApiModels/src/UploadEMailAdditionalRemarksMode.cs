/*
 * Explicit numbers keep each member's value fixed regardless of order, and Default is 0, the value
 * of an unset field.
 */
namespace QuickUploader.RuntimeWebApiModels
{
    public enum UploadEMailAdditionalRemarksMode
    {
        Default = 0,
        Automatic = 10,
        ProcessAsMarkdown = 20,
        TreatAsHtml = 30,
        TreatAsPlainText = 40
    }
}
