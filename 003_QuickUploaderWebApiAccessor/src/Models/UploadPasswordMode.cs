namespace QuickUploader.WebApiAccessor.Models
{
    /// <summary>
    /// Where the password of a protected upload comes from: the one given (its receivers know it,
    /// so it is not sent to them; the callers name it Fixed or UsePassword), or one made for this
    /// upload alone, which the receivers get in a separate e-mail.
    /// </summary>
    public enum UploadPasswordMode
    {
        Fixed,
        UsePassword = Fixed,
        Individually
    }
}
