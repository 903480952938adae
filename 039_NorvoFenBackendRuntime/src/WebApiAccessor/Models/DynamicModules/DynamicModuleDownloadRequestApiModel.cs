using System;
namespace NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules
{
    /// <summary>
    /// Asks for the newest version of an add-on module the client has in the given version.
    /// </summary>
    public sealed class DynamicModuleDownloadRequestApiModel
    {
        public DynamicModuleInfoValueApiModel[] AdditionalInfos { get; set; }

        public string ApiKey { get; set; }

        public DynamicModuleEnvironmentInfoApiModel EnvironmentInfo { get; set; }

        public DateTime HaveVersionDate { get; set; }

        public string HaveVersionNumber { get; set; }

        public string ModuleName { get; set; }
    }
}
