namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates
{
    /// <summary>
    /// One project template the client has (or asks for) and its version.
    /// </summary>
    public sealed class ProjectTemplateInfoApiModel
    {
        public ProjectTemplateInfoValueApiModel[] AdditionalInfos { get; set; }

        public string HaveProjectTemplateVersionNumber { get; set; }

        public bool IsIncomplete { get; set; }

        public string ProjectTemplateFolderName { get; set; }

        public string ProjectTemplateID { get; set; }

        public bool UseOnlyWhileCheckingForNewProjectTemplates { get; set; }
    }
}
