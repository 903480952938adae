namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates
{
    /// <summary>
    /// A key and value pair of additional information.
    /// </summary>
    public sealed class ProjectTemplateInfoValueApiModel
    {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
