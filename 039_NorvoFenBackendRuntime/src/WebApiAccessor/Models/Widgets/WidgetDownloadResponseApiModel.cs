namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets
{
    /// <summary>
    /// The answer to a widget download request.
    /// </summary>
    public sealed class WidgetDownloadResponseApiModel
    {
        public WidgetInfoValueApiModel[] AdditionalInfos { get; set; }

        public WidgetResultApiModel[] WidgetResults { get; set; }
    }
}
