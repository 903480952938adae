namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// One project template the client has and its version.
    /// </summary>
    public sealed class CumulatedProjectTemplateInfoApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public string HaveProjectTemplateVersionNumber { get; set; }

        public bool IsIncomplete { get; set; }

        public string ProjectTemplateFolderName { get; set; }

        public string ProjectTemplateID { get; set; }

        public bool UseOnlyWhileCheckingForNewProjectTemplates { get; set; }
    }
}
