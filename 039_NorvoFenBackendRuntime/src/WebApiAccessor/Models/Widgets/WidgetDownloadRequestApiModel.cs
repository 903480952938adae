namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets
{
    /// <summary>
    /// Asks which of the given widgets are outdated and downloads their newer versions.
    /// </summary>
    public sealed class WidgetDownloadRequestApiModel
    {
        public WidgetInfoValueApiModel[] AdditionalInfos { get; set; }

        public string ApiKey { get; set; }

        public WidgetEnvironmentInfoApiModel EnvironmentInfo { get; set; }

        public WidgetInfoApiModel[] WidgetInfos { get; set; }
    }
}
