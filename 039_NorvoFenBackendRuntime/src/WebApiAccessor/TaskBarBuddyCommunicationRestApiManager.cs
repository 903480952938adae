using System.Threading;
using System.Threading.Tasks;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.TaskBarBuddy;
using NorvoFen.BackendRuntime.WebApiAccessor.Base;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// Calls a backend function for the taskbar buddy.
    /// </summary>
    public sealed class TaskBarBuddyCommunicationRestApiManager : BaseManager
    {
        public TaskBarBuddyCommunicationRestApiManager(ServerInformation si)
            : base(si)
        {
        }

        public Task<TaskBarBuddyFunctionCallResponseApiModel> CallFunction(TaskBarBuddyFunctionCallRequestApiModel request, CancellationToken cancellationToken = default)
        {
            return PostAsync<TaskBarBuddyFunctionCallResponseApiModel>(@"task-bar-buddy/call-function", request, cancellationToken);
        }

        public TaskBarBuddyFunctionCallResponseApiModel CallFunctionSync(TaskBarBuddyFunctionCallRequestApiModel request)
        {
            return RunSync(() => CallFunction(request));
        }
    }
}
