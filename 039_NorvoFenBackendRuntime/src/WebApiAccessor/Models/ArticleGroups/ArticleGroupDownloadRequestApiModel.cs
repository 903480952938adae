namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups
{
    /// <summary>
    /// Asks which of the given article groups are outdated and downloads their newer versions.
    /// </summary>
    public sealed class ArticleGroupDownloadRequestApiModel
    {
        public ArticleGroupInfoValueApiModel[] AdditionalInfos { get; set; }

        public string ApiKey { get; set; }

        public ArticleGroupEnvironmentInfoApiModel EnvironmentInfo { get; set; }

        public ArticleGroupInfoApiModel[] ArticleGroupInfos { get; set; }

        public bool DoNotAddOthers { get; set; }
    }
}
