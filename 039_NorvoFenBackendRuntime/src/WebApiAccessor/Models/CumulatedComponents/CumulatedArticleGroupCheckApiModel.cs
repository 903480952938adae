namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// The article group part of an update check.
    /// </summary>
    public sealed class CumulatedArticleGroupCheckApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public bool DontAddNewElements { get; set; }

        public bool DownloadNewElementsMinimalOnly { get; set; }

        public bool Ignore { get; set; }

        public bool OnlyCheckForExistNoDownload { get; set; }

        public bool WantSingleElementOnly { get; set; }

        public CumulatedArticleGroupInfoApiModel[] ArticleGroupInfos { get; set; }
    }
}
