namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts
{
    /// <summary>
    /// Asks which of the given layouts are outdated and downloads their newer versions.
    /// </summary>
    public sealed class LayoutDownloadRequestApiModel
    {
        public LayoutInfoValueApiModel[] AdditionalInfos { get; set; }

        public string ApiKey { get; set; }

        public LayoutEnvironmentInfoApiModel EnvironmentInfo { get; set; }

        public LayoutInfoApiModel[] LayoutInfos { get; set; }

        public bool DownloadOnlyRequestedLayouts { get; set; }
    }
}
