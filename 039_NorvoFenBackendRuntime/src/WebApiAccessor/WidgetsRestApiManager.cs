using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Downloads widgets: newer versions of the widgets the client has, or new ones.
    /// </summary>
    public sealed class WidgetsRestApiManager : BaseManager
    {
        public WidgetsRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public WidgetDownloadResponseApiModel CheckDownloadWidgetsSync(WidgetDownloadRequestApiModel request)
        {
            return RunSync(() => PostAsync<WidgetDownloadResponseApiModel>(@"widgets/check-download", request, CancellationToken.None));
        }
    }
}
