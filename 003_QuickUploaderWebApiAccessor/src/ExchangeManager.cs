/*
 * Typed client for the configuration and room endpoints under "/v1.0/exchange". Each public method
 * checks its arguments, builds a relative resource path and passes it to Send. Send runs inside
 * DoCallExceptionWrappedAsync. For every call it builds a new RestClient from the Si connection
 * settings, adds the API key header, serializes any body to JSON and turns transport and HTTP
 * failures into exceptions before it deserializes the reply. Error replies become
 * ExchangeApiException, whose code and message are read from the JSON body when present.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using QuickUploader.RuntimeWebApiModels;
using QuickUploader.WebApiAccessor.Base;
using QuickUploader.WebApiAccessor.Models;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace QuickUploader.WebApiAccessor
{
    /// <summary>
    /// Keeps no state of its own; every request reads the connection settings from Si at the moment
    /// it is sent.
    /// </summary>
    public sealed class ExchangeManager : BaseManager
    {
        public ExchangeManager(ServerInformation si)
            : base(si)
        {
        }

        public Task<ExchangeConfigurationResponseApiModel> GetConfiguration(CancellationToken cancellationToken = default)
        {
            return Send<ExchangeConfigurationResponseApiModel>("configuration", Method.Get, null, cancellationToken);
        }

        public Task<ExchangeConfigurationResponseApiModel> SetConfiguration(ExchangeSetConfigurationRequestApiModel request, CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(request);

            return Send<ExchangeConfigurationResponseApiModel>("configuration", Method.Put, request, cancellationToken);
        }

        public Task<ExchangeConfigurationResponseApiModel> ResetConfiguration(bool confirm, CancellationToken cancellationToken = default)
        {
            // The flag is sent as given, false included, and nothing on this side stops a reset
            // when confirm is false.
            return Send<ExchangeConfigurationResponseApiModel>("configuration/reset", Method.Post, new ExchangeResetConfigurationRequestApiModel
            {
                Confirm = confirm
            }, cancellationToken);
        }

        public Task<ExchangeRoomsResponseApiModel> GetRooms(int offset = 0, int limit = 50, CancellationToken cancellationToken = default)
        {
            // Offset 0 is allowed but limit must be at least 1, so GetRooms(0, 0) throws before
            // any request is made.
            ArgumentOutOfRangeException.ThrowIfNegative(offset);
            ArgumentOutOfRangeException.ThrowIfNegativeOrZero(limit);

            // Invariant culture keeps the digits plain, so offset 1000 is sent as "1000" and never
            // with a group separator; the defaults give "rooms?offset=0&limit=50".
            return Send<ExchangeRoomsResponseApiModel>(
                "rooms?offset=" + offset.ToString(CultureInfo.InvariantCulture) + "&limit=" + limit.ToString(CultureInfo.InvariantCulture),
                Method.Get,
                null,
                cancellationToken);
        }

        public Task<ExchangeRoomDetailsResponseApiModel> GetRoom(Guid roomId, CancellationToken cancellationToken = default)
        {
            return Send<ExchangeRoomDetailsResponseApiModel>("rooms/" + RoomId(roomId), Method.Get, null, cancellationToken);
        }

        public Task<ExchangeRoomResponseApiModel> CreateRoom(ExchangeCreateRoomRequestApiModel request, CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(request);
            // Reminders and Limits may be left out on create and are then not checked; when given,
            // they must follow the same rules as SetRoomReminders and SetRoomLimits.
            if (request.Reminders != null) ValidateReminders(request.Reminders);
            if (request.Limits != null) ValidateLimits(request.Limits);
            return Send<ExchangeRoomResponseApiModel>("rooms", Method.Post, request, cancellationToken);
        }

        public Task<ExchangeRoomRemindersApiModel> GetRoomReminders(Guid roomId, CancellationToken cancellationToken = default)
        {
            return Send<ExchangeRoomRemindersApiModel>("rooms/" + RoomId(roomId) + "/reminders", Method.Get, null, cancellationToken);
        }

        public Task<ExchangeRoomRemindersApiModel> SetRoomReminders(Guid roomId, ExchangeUpdateRoomRemindersApiModel request, CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(request);
            ValidateReminders(request);
            return Send<ExchangeRoomRemindersApiModel>("rooms/" + RoomId(roomId) + "/reminders", Method.Put, request, cancellationToken);
        }


        public Task<ExchangeRoomLimitsApiModel> GetRoomLimits(Guid roomId, CancellationToken cancellationToken = default)
        {
            return Send<ExchangeRoomLimitsApiModel>("rooms/" + RoomId(roomId) + "/limits", Method.Get, null, cancellationToken);
        }

        public Task<ExchangeRoomLimitsApiModel> SetRoomLimits(Guid roomId, ExchangeUpdateRoomLimitsApiModel request, CancellationToken cancellationToken = default)
        {
            ArgumentNullException.ThrowIfNull(request);
            ValidateLimits(request);
            return Send<ExchangeRoomLimitsApiModel>("rooms/" + RoomId(roomId) + "/limits", Method.Put, request, cancellationToken);
        }

        private static void ValidateLimits(ExchangeUpdateRoomLimitsApiModel request)
        {
            // UseDefaults and Options must match: true with null Options passes, false with
            // Options set passes, and the other two combinations throw before anything is sent.
            if (request.UseDefaults && request.Options != null) throw new ArgumentException("Options must be omitted when using central defaults.", nameof(request));
            if (!request.UseDefaults && request.Options == null) throw new ArgumentException("Complete options are required for room overrides.", nameof(request));
        }

        private static string RoomId(Guid roomId)
        {
            // The empty Guid is rejected here, so every room path fails fast on it; "D" yields 32
            // hex digits in hyphenated groups with no braces.
            if (roomId == Guid.Empty) throw new ArgumentException("A room ID is required.", nameof(roomId));
            return roomId.ToString("D");
        }

        /// <summary>
        /// Applies the same UseDefaults/Options rule as ValidateLimits, but to reminder settings.
        /// </summary>
        private static void ValidateReminders(ExchangeUpdateRoomRemindersApiModel request)
        {
            if (request.UseDefaults && request.Options != null)
                throw new ArgumentException("Options must be omitted when using central defaults.", nameof(request));
            if (!request.UseDefaults && request.Options == null)
                throw new ArgumentException("Complete options are required for room overrides.", nameof(request));

        }

        private Task<T> Send<T>(string resource, Method method, object? body, CancellationToken cancellationToken)
        {
            // The label joins the class name, the Method enum name and the path, for example
            // "ExchangeManager.Get rooms/{id}/limits".
            return DoCallExceptionWrappedAsync<T>($"{nameof(ExchangeManager)}.{method} {resource}", async () =>
            {
                cancellationToken.ThrowIfCancellationRequested();
                // Checked inside the delegate, so a missing key raises its error through the same
                // wrapper as failed requests.
                if (string.IsNullOrWhiteSpace(Si.ApiKey))
                    throw new InvalidOperationException("An API key is required for Exchange requests.");
                // Redirects are not followed, so a 3xx reply comes back as is and is caught by the
                // status check below.
                var options = new RestClientOptions(Si.BaseUrl + "/v1.0/exchange")
                {
                    Credentials = Si.Credentials,
                    Proxy = Si.Proxy,
                    FollowRedirects = false
                };
                // A timeout of zero or less leaves the RestSharp default in place.
                if (Si.RequestTimeoutSeconds > 0) options.Timeout = TimeSpan.FromSeconds(Si.RequestTimeoutSeconds);
                // The client is disposed when each call ends, so no connection state is kept
                // between calls.
                using var client = new RestClient(options);
                var request = new RestRequest(resource, method).AddHeader("X-API-Key", Si.ApiKey);
                if (body != null)
                {
                    var json = JsonConvert.SerializeObject(body);
                    _ = JsonConvert.DeserializeObject(json, body.GetType());
                    request.AddStringBody(json, DataFormat.Json);
                }

                var resp = await client.ExecuteAsync(request, cancellationToken).ConfigureAwait(false);
                // Checked again after the await, so a token cancelled while the reply was arriving
                // wins over the reply.
                cancellationToken.ThrowIfCancellationRequested();
                if (resp.ResponseStatus == ResponseStatus.TimedOut)
                    throw new TimeoutException("The Exchange request timed out.", resp.ErrorException);
                if (resp.ResponseStatus == ResponseStatus.Aborted)
                    throw new OperationCanceledException("The Exchange request was aborted.", resp.ErrorException, cancellationToken);
                // Comes before the Completed check so that any reply with a status of 300 or more,
                // redirects included, becomes ExchangeApiException. When no reply arrived the
                // status is 0, which falls through to the unreachable-server error instead.
                if ((int)resp.StatusCode >= 300)
                    throw CreateApiException(resp);
                if (resp.ResponseStatus != ResponseStatus.Completed)
                    throw new HttpRequestException("The Exchange server could not be reached.", resp.ErrorException);
                // Catches any reply that passed the checks above but still counts as unsuccessful.
                if (!resp.IsSuccessful)
                    throw CreateApiException(resp);
                // Null content is read as an empty string, which deserializes to null just as a
                // literal "null" body does. Both reach the empty-response error below.
                var model = JsonConvert.DeserializeObject<T>(resp.Content ?? "");
                if (model == null)
                    throw new JsonSerializationException("The Exchange server returned an empty response.");
                return model;
            });
        }

        private static ExchangeApiException CreateApiException(RestResponse response)
        {
            int? code = null;
            string? message = null;
            try
            {
                // An empty or non-object body makes Parse throw a JsonException, which is
                // swallowed, so the exception still carries the HTTP status with a null code and
                // message.
                var body = JObject.Parse(response.Content ?? "");
                // The type checks drop values of the wrong kind, so a code sent as the string "42"
                // or as 4.5 leaves code null.
                if (body["code"]?.Type == JTokenType.Integer) code = body["code"]!.Value<int>();
                if (body["message"]?.Type == JTokenType.String) message = body["message"]!.Value<string>();
            }
            catch (JsonException)
            {
            }

            return new ExchangeApiException(response.StatusCode, code, message);
        }
    }

    public sealed partial class ExchangeApiException : HttpRequestException
    {
        public int? ErrorCode { get; }
        public string? ServerMessage { get; }
    }
}
