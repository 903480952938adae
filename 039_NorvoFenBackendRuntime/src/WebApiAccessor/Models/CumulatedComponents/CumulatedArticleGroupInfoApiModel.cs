namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// One article group the client has and its version.
    /// </summary>
    public sealed class CumulatedArticleGroupInfoApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public string ArticleGroupFolderName { get; set; }

        public string ArticleGroupID { get; set; }

        public string HaveArticleGroupVersionNumber { get; set; }

        public bool IsIncomplete { get; set; }
    }
}
