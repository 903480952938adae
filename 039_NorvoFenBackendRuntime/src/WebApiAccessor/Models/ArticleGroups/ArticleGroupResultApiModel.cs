namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups
{
    /// <summary>
    /// The answer for one article group: its newer content, or that the client's version is up to date.
    /// </summary>
    public sealed class ArticleGroupResultApiModel
    {
        public ArticleGroupInfoValueApiModel[] AdditionalInfos { get; set; }

        public byte[] ContentBytes { get; set; }

        public string ContentFolderName { get; set; }

        public string DirectDownloadFromUrl { get; set; }

        public string IsVersionNumber { get; set; }

        public string ArticleGroupID { get; set; }

        public bool NotAllowedToSelectArticleGroup { get; set; }

        public bool YourVersionIsUpToDate { get; set; }
    }
}
