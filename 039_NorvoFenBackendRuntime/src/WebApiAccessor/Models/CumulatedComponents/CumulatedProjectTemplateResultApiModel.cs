namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// The answer for one project template: its newer content, or that the client's version is up to date.
    /// </summary>
    public sealed class CumulatedProjectTemplateResultApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public byte[] ContentBytes { get; set; }

        public string ContentFolderName { get; set; }

        public string DirectDownloadFromUrl { get; set; }

        public string IsVersionNumber { get; set; }

        public string ProjectTemplateID { get; set; }

        public bool NotAllowedToSelectProjectTemplate { get; set; }

        public bool YourVersionIsUpToDate { get; set; }
    }
}
