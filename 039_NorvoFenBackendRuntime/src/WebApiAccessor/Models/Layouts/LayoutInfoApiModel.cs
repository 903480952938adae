namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts
{
    /// <summary>
    /// One layout the client has (or asks for) and its version.
    /// </summary>
    public sealed class LayoutInfoApiModel
    {
        public LayoutInfoValueApiModel[] AdditionalInfos { get; set; }

        public string HaveLayoutVersionNumber { get; set; }

        public bool IsIncomplete { get; set; }

        public string LayoutFolderName { get; set; }

        public string LayoutID { get; set; }

        public bool UseOnlyWhileCheckingForNewLayouts { get; set; }
    }
}
