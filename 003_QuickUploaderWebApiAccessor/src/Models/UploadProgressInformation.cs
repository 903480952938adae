namespace QuickUploader.WebApiAccessor.Models
{
    /// <summary>
    /// Progress of an upload: the stage (Definitions.StageZip or StageUpload) and its percentage.
    /// </summary>
    public sealed class UploadProgressInformation
    {
        public string Stage { get; set; }

        public int ProgressPercentage { get; set; }
    }
}
