namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// The answer to an update check over all component kinds.
    /// </summary>
    public sealed class CumulatedComponentsUpdateCheckResponseApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public CumulatedArticleGroupResultApiModel[] ArticleGroupResults { get; set; }

        public CumulatedLayoutResultApiModel[] LayoutResults { get; set; }

        public bool MustRebuild { get; set; }

        public bool NeedApplyLayout { get; set; }

        public bool OnlyCheckForExistNoDownload { get; set; }

        public CumulatedPackagingGenericFolderResultApiModel[] PackagingGenericFolderResults { get; set; }

        public CumulatedProjectTemplateResultApiModel[] ProjectTemplateResults { get; set; }

        public CumulatedWidgetResultApiModel[] WidgetResults { get; set; }
    }
}
