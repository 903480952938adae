using System;
namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules
{
    /// <summary>
    /// The module's newer content, or that the client's version is up to date.
    /// </summary>
    public sealed class DynamicModuleDownloadResponseApiModel
    {
        public DynamicModuleInfoValueApiModel[] AdditionalInfos { get; set; }

        public byte[] ContentBytes { get; set; }

        public string ContentFileName { get; set; }

        public long ContentFileSize { get; set; }

        public string DirectDownloadFromUrl { get; set; }

        public DateTime IsVersionDate { get; set; }

        public string IsVersionNumber { get; set; }

        public string ModuleName { get; set; }

        public bool YourVersionIsUpToDate { get; set; }
    }
}
