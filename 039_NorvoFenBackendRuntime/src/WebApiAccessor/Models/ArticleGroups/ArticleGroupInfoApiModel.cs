namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups
{
    /// <summary>
    /// One article group the client has (or asks for) and its version.
    /// </summary>
    public sealed class ArticleGroupInfoApiModel
    {
        public ArticleGroupInfoValueApiModel[] AdditionalInfos { get; set; }

        public string ArticleGroupFolderName { get; set; }

        public string ArticleGroupID { get; set; }

        public string HaveArticleGroupVersionNumber { get; set; }

        public bool IsIncomplete { get; set; }

        public bool UseOnlyWhileCheckingForNewArticleGroups { get; set; }
    }
}
