namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// The answer for one layout: its newer content, or that the client's version is up to date.
    /// </summary>
    public sealed class CumulatedLayoutResultApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public byte[] ContentBytes { get; set; }

        public string ContentFolderName { get; set; }

        public string DirectDownloadFromUrl { get; set; }

        public string IsVersionNumber { get; set; }

        public string LayoutID { get; set; }

        public bool NotAllowedToSelectLayout { get; set; }

        public bool YourVersionIsUpToDate { get; set; }
    }
}
