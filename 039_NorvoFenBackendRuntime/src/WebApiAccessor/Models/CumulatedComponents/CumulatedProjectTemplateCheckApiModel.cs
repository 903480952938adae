namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// The project template part of an update check.
    /// </summary>
    public sealed class CumulatedProjectTemplateCheckApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public bool DontAddNewElements { get; set; }

        public bool DownloadNewElementsMinimalOnly { get; set; }

        public bool Ignore { get; set; }

        public bool OnlyCheckForExistNoDownload { get; set; }

        public bool WantSingleElementOnly { get; set; }

        public CumulatedProjectTemplateInfoApiModel[] ProjectTemplateInfos { get; set; }
    }
}
