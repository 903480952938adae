namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets
{
    /// <summary>
    /// One widget the client has (or asks for) and its version.
    /// </summary>
    public sealed class WidgetInfoApiModel
    {
        public WidgetInfoValueApiModel[] AdditionalInfos { get; set; }

        public string HaveWidgetVersionNumber { get; set; }

        public bool IsIncomplete { get; set; }

        public string WidgetFolderName { get; set; }

        public string WidgetID { get; set; }
    }
}
