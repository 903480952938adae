namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents
{
    /// <summary>
    /// One packaging folder the client has and its version.
    /// </summary>
    public sealed class CumulatedPackagingGenericFolderInfoApiModel
    {
        public CumulatedInfoValueApiModel[] AdditionalInfos { get; set; }

        public CumulatedGenericFolderFileInfoApiModel[] FileInfos { get; set; }

        public string HaveVersionNumber { get; set; }

        public string PackagingGenericFolderID { get; set; }

        public string RelativeContentFolderName { get; set; }
    }
}
