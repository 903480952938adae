namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates
{
    /// <summary>
    /// Asks which of the given project templates are outdated and downloads their newer versions.
    /// </summary>
    public sealed class ProjectTemplateDownloadRequestApiModel
    {
        public ProjectTemplateInfoValueApiModel[] AdditionalInfos { get; set; }

        public string ApiKey { get; set; }

        public ProjectTemplateEnvironmentInfoApiModel EnvironmentInfo { get; set; }

        public ProjectTemplateInfoApiModel[] ProjectTemplateInfos { get; set; }

        public bool DontAddNewElements { get; set; }

        public bool DownloadNewElementsMinimalOnly { get; set; }

        public bool OnlyCheckForExistNoDownload { get; set; }

        public bool WantSingleElementOnly { get; set; }
    }
}
