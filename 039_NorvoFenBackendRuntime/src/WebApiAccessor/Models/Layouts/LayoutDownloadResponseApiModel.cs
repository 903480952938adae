namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts
{
    /// <summary>
    /// The answer to a layout download request.
    /// </summary>
    public sealed class LayoutDownloadResponseApiModel
    {
        public LayoutInfoValueApiModel[] AdditionalInfos { get; set; }

        public LayoutResultApiModel[] LayoutResults { get; set; }
    }
}
