using System;
using System.Threading.Tasks;
using QuickUploader.WebApiAccessor.Models;

namespace QuickUploader.WebApiAccessor.Base
{
    /// <summary>
    /// Base of the web API managers: holds the server information and runs each call so that its
    /// start, end and failure reach the logging sink.
    /// </summary>
    public abstract class BaseManager
    {
        protected BaseManager(ServerInformation si)
        {
            Si = si ?? throw new ArgumentNullException(nameof(si));
        }

        public ServerInformation Si { get; }

        /// <summary>
        /// Logs and rethrows any failure unchanged, so callers still see the exception type the
        /// call raised.
        /// </summary>
        protected async Task<T> DoCallExceptionWrappedAsync<T>(string callName, Func<Task<T>> call)
        {
            Si.LoggingSink?.LogInfo($"Calling {callName}.");
            try
            {
                var result = await call().ConfigureAwait(false);
                Si.LoggingSink?.LogInfo($"Finished {callName}.");
                return result;
            }
            catch (Exception x)
            {
                Si.LoggingSink?.LogError($"{callName} failed: {x.GetType().Name}: {x.Message}");
                throw;
            }
        }
    }
}
