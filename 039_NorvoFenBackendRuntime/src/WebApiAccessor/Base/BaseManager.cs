using System;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using RestSharp;

namespace NorvoFen.BackendRuntime.WebApiAccessor.Base
{
    /// <summary>
    /// Base of the web API managers: sends a request as JSON to the backend's REST API below
    /// <see cref="ServerInformation.BaseUrl"/> ("/api/v1.0/...") and reads the JSON answer. Start,
    /// end and failure of each call reach the logging sink.
    /// </summary>
    public abstract class BaseManager
    {
        public const string ApiPath = @"/api/v1.0/";

        protected BaseManager(ServerInformation si)
        {
            Si = si ?? throw new ArgumentNullException(nameof(si));
        }

        public ServerInformation Si { get; }

        protected Task<T> PostAsync<T>(string resource, object body, CancellationToken cancellationToken)
        {
            if (body == null) throw new ArgumentNullException(nameof(body));
            return callAsync<T>(resource, Method.Post, body, cancellationToken);
        }

        protected Task<T> GetAsync<T>(string resource, CancellationToken cancellationToken)
        {
            return callAsync<T>(resource, Method.Get, null, cancellationToken);
        }

        /// <summary>
        /// Runs an asynchronous call to its end on a pool thread, so that a caller's
        /// synchronisation context (a form's) cannot block it. Exceptions come unwrapped.
        /// </summary>
        protected static T RunSync<T>(Func<Task<T>> call)
        {
            return Task.Run(call).GetAwaiter().GetResult();
        }

        private async Task<T> callAsync<T>(string resource, Method method, object body, CancellationToken cancellationToken)
        {
            var callName = $"{GetType().Name} {method.ToString().ToUpperInvariant()} {resource}";
            var url = Si.BaseUrl + ApiPath;
            Si.LoggingSink?.LogInfo($"Calling {callName} at '{url}'.");

            try
            {
                cancellationToken.ThrowIfCancellationRequested();

                var options = new RestClientOptions(url) { FollowRedirects = false };
                if (Si.Proxy != null) options.Proxy = Si.Proxy;

                using var client = new RestClient(options);
                var request = new RestRequest(resource, method);
                if (body != null) request.AddStringBody(JsonConvert.SerializeObject(body), DataFormat.Json);

                var response = await client.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
                cancellationToken.ThrowIfCancellationRequested();

                if (response.ResponseStatus == ResponseStatus.TimedOut)
                    throw new WebApiCallException($"The backend at '{url}' did not answer in time.", WebExceptionStatus.Timeout, innerException: response.ErrorException);
                // No status at all: nothing answered (refused, unknown host, broken connection).
                if (response.StatusCode == 0)
                    throw new WebApiCallException($"The backend at '{url}' could not be reached: {response.ErrorMessage}", WebExceptionStatus.ConnectFailure, innerException: response.ErrorException);
                if (!response.IsSuccessStatusCode)
                    throw WebApiCallException.Unsuccessful(response.StatusCode, readServerMessage(response.Content));

                var model = string.IsNullOrWhiteSpace(response.Content) ? default : JsonConvert.DeserializeObject<T>(response.Content);
                if (model == null)
                    throw new WebApiCallException($"{WebApiCallException.UnsuccessfulResponseMessage} The backend sent an empty answer.", WebExceptionStatus.ReceiveFailure, response.StatusCode);

                Si.LoggingSink?.LogInfo($"Finished {callName}.");
                return model;
            }
            catch (Exception x)
            {
                Si.LoggingSink?.LogError($"{callName} failed: {x.GetType().Name}: {x.Message}");
                throw;
            }
        }

        /// <summary>
        /// The "message" of a JSON error body; a body that is no JSON object is taken as plain text.
        /// </summary>
        private static string readServerMessage(string content)
        {
            if (string.IsNullOrWhiteSpace(content)) return null;

            try
            {
                var token = JToken.Parse(content);
                if (token is JObject o)
                {
                    var message = o.GetValue(@"message", StringComparison.OrdinalIgnoreCase);
                    return message?.Type == JTokenType.String ? message.Value<string>() : null;
                }
            }
            catch (JsonException)
            {
            }

            return content.Trim();
        }
    }
}
