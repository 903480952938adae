using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Downloads add-on modules that the program loads at run time.
    /// </summary>
    public sealed class DynamicModulesRestApiManager : BaseManager
    {
        public DynamicModulesRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public DynamicModuleDownloadResponseApiModel CheckDownloadModuleSync(DynamicModuleDownloadRequestApiModel request)
        {
            return RunSync(() => PostAsync<DynamicModuleDownloadResponseApiModel>(@"dynamic-modules/check-download", request, CancellationToken.None));
        }
    }
}
