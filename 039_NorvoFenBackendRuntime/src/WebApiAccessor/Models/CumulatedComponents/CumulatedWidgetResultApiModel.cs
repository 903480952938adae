namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// The answer for one widget: its newer content, or that the client's version is up to date.
    /// </summary>
    public sealed class CumulatedWidgetResultApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public byte[] ContentBytes { get; set; }

        public string ContentFolderName { get; set; }

        public string DirectDownloadFromUrl { get; set; }

        public string IsVersionNumber { get; set; }

        public string WidgetID { get; set; }

        public bool NotAllowedToSelectWidget { get; set; }

        public bool YourVersionIsUpToDate { get; set; }
    }
}
