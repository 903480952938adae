using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Checks layouts, widgets, project templates, article groups and packaging folders for updates in one call.
    /// </summary>
    public sealed class CumulatedComponentsRestApiManager : BaseManager
    {
        public CumulatedComponentsRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public Task<CumulatedComponentsUpdateCheckResponseApiModel> CheckDownloadUpdates(CumulatedComponentsUpdateCheckRequestApiModel request, CancellationToken cancellationToken = default)
        {
            return PostAsync<CumulatedComponentsUpdateCheckResponseApiModel>(@"cumulated-components/check-updates", request, cancellationToken);
        }
    }
}
