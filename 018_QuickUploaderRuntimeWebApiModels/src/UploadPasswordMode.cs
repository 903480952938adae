/*
 * No explicit numbers are given, so IncludeInInfoMail is 0, DoNotSend is 1 and SendInSeparateMail
 * is 2.
 */
namespace QuickUploader.RuntimeWebApiModels
{
    public enum UploadPasswordMode
    {
        IncludeInInfoMail,
        DoNotSend,
        SendInSeparateMail
    }
}
