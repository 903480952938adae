namespace QuickUploader.WebApiAccessor.Models
{
    /// <summary>
    /// Options of an upload that most callers leave as they are.
    /// </summary>
    public sealed class FurtherUploadOptions
    {
        public UploadEMailAdditionalRemarksMode EMailAdditionalRemarksMode { get; set; }
    }
}
