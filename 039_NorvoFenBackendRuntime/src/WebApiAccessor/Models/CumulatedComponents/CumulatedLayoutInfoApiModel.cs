namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// One layout the client has and its version.
    /// </summary>
    public sealed class CumulatedLayoutInfoApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public string HaveLayoutVersionNumber { get; set; }

        public bool IsIncomplete { get; set; }

        public string LayoutFolderName { get; set; }

        public string LayoutID { get; set; }

        public bool UseOnlyWhileCheckingForNewLayouts { get; set; }
    }
}
