using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// The web font catalogue and its font files, fetched through the backend.
    /// </summary>
    public sealed class WebFontsRestApiManager : BaseManager
    {
        public WebFontsRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public WebFontsJsonResponseApiModel GetJsonSync()
        {
            return RunSync(() => GetAsync<WebFontsJsonResponseApiModel>(@"web-fonts/json", CancellationToken.None));
        }

        public WebFontsDownloadResponseApiModel DownloadFileSync(WebFontsDownloadRequestApiModel request)
        {
            return RunSync(() => PostAsync<WebFontsDownloadResponseApiModel>(@"web-fonts/download", request, CancellationToken.None));
        }
    }
}
