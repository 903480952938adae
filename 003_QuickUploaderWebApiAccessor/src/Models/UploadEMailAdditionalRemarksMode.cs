namespace QuickUploader.WebApiAccessor.Models
{
    /// <summary>
    /// How the notification e-mail shows the remarks of an upload: as the server sees fit, or as
    /// plain text below the message (a footer at the bottom, e.g. for error reports with stack traces).
    /// </summary>
    public enum UploadEMailAdditionalRemarksMode
    {
        Default,
        FooterAtBottom
    }
}
