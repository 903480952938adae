namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// The widget part of an update check.
    /// </summary>
    public sealed class CumulatedWidgetCheckApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public bool DontAddNewElements { get; set; }

        public bool DownloadNewElementsMinimalOnly { get; set; }

        public bool Ignore { get; set; }

        public bool OnlyCheckForExistNoDownload { get; set; }

        public bool WantSingleElementOnly { get; set; }

        public CumulatedWidgetInfoApiModel[] WidgetInfos { get; set; }
    }
}
