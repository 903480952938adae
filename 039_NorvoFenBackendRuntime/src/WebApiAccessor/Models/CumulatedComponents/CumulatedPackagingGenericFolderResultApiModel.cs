namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// The answer for one packaging folder: its newer content, or that the client's version is up to date.
    /// </summary>
    public sealed class CumulatedPackagingGenericFolderResultApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public byte[] ContentBytes { get; set; }

        public bool DeleteDestinationContentBeforeCopyingNew { get; set; }

        public string DirectDownloadFromUrl { get; set; }

        public string IsVersionNumber { get; set; }

        public string PackagingGenericFolderID { get; set; }

        public string RelativeContentFolderName { get; set; }

        public bool YourVersionIsUpToDate { get; set; }
    }
}
