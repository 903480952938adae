using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Downloads layouts: newer versions of the layouts the client has, or new ones.
    /// </summary>
    public sealed class LayoutsRestApiManager : BaseManager
    {
        public LayoutsRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public LayoutDownloadResponseApiModel CheckDownloadLayoutSync(LayoutDownloadRequestApiModel request)
        {
            return RunSync(() => PostAsync<LayoutDownloadResponseApiModel>(@"layouts/check-download", request, CancellationToken.None));
        }
    }
}
