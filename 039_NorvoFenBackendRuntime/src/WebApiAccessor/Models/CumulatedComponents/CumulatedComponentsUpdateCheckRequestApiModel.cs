namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// One update check over all component kinds; a kind left null is not checked.
    /// </summary>
    public sealed class CumulatedComponentsUpdateCheckRequestApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public string ApiKey { get; set; }

        public CumulatedArticleGroupCheckApiModel ArticleGroupInfo { get; set; }

        public bool DontAddNewElements { get; set; }

        public bool DownloadNewElementsMinimalOnly { get; set; }

        public CumulatedEnvironmentInfoApiModel EnvironmentInfo { get; set; }

        public CumulatedLayoutCheckApiModel LayoutInfo { get; set; }

        public bool OnlyCheckForExistNoDownload { get; set; }

        public CumulatedPackagingGenericFolderCheckApiModel PackagingGenericFolderInfo { get; set; }

        public CumulatedProjectTemplateCheckApiModel ProjectTemplateInfo { get; set; }

        public bool WantSingleElementOnly { get; set; }

        public CumulatedWidgetCheckApiModel WidgetInfo { get; set; }
    }
}
