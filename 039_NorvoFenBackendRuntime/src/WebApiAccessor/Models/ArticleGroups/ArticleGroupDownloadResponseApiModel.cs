namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups
{
    /// <summary>
    /// The answer to a article group download request.
    /// </summary>
    public sealed class ArticleGroupDownloadResponseApiModel
    {
        public ArticleGroupInfoValueApiModel[] AdditionalInfos { get; set; }

        public ArticleGroupResultApiModel[] ArticleGroupResults { get; set; }
    }
}
