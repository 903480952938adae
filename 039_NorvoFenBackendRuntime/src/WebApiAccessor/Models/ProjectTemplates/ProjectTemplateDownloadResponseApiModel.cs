namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates
{
    /// <summary>
    /// The answer to a project template download request.
    /// </summary>
    public sealed class ProjectTemplateDownloadResponseApiModel
    {
        public ProjectTemplateInfoValueApiModel[] AdditionalInfos { get; set; }

        public ProjectTemplateResultApiModel[] ProjectTemplateResults { get; set; }
    }
}
