using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Miscellaneous backend calls.
    /// </summary>
    public sealed class MiscRestApiManager : BaseManager
    {
        public MiscRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public MiscFreewareVersionNotifyResponseApiModel GetFreewareVersionNotifySync(MiscFreewareVersionNotifyRequestApiModel request)
        {
            return RunSync(() => PostAsync<MiscFreewareVersionNotifyResponseApiModel>(@"misc/freeware-version-notify", request, CancellationToken.None));
        }
    }
}
