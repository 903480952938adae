using System.Threading;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper;

namespace NorvoFen.BackendRuntime.Helper
{
    /// <summary>
    /// Asks the backend's online image library what it allows the current licence.
    /// </summary>
    public sealed class OnlineImageRestAccess : BaseManager
    {
        public OnlineImageRestAccess()
            : this(new ServerInformation())
        {
        }

        public OnlineImageRestAccess(ServerInformation si)
            : base(si)
        {
        }

        public OnlineImagePingResponseApiModel Ping(string licenseKey)
        {
            return RunSync(() => PostAsync<OnlineImagePingResponseApiModel>(
                @"images/ping",
                new OnlineImagePingRequestApiModel { LicenseKey = licenseKey },
                CancellationToken.None));
        }
    }
}
