namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// One widget the client has and its version.
    /// </summary>
    public sealed class CumulatedWidgetInfoApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public string HaveWidgetVersionNumber { get; set; }

        public bool IsIncomplete { get; set; }

        public string WidgetFolderName { get; set; }

        public string WidgetID { get; set; }
    }
}
