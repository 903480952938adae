using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Asks the backend's update catalogue for newer program versions and for the download of a
    /// chosen release. The request and the answer are the program's own update-check models (the
    /// catalogue's protocol), sent and read as JSON as they are.
    /// </summary>
    public sealed class ProgramUpdatesRestApiManager : BaseManager
    {
        public ProgramUpdatesRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public Task<TResult> IsUpdatePresentAsync<TResult>(object request, CancellationToken cancellationToken)
        {
            return PostAsync<TResult>(@"program-updates/is-update-present", request, cancellationToken);
        }

        public Task<TResult> DownloadUpdate2Async<TResult>(object request, CancellationToken cancellationToken)
        {
            return PostAsync<TResult>(@"program-updates/download-update", request, cancellationToken);
        }
    }
}
