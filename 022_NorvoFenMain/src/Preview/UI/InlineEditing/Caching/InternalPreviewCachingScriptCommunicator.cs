/*
 * Serves inline-editing script messages whose names begin with "caching_" by mapping them onto the
 * host's SystemCache. NorvoFenJsonHelper turns the data object into a JObject, and the switch
 * hands it to one handler per exact message name. Each handler reads a model from the JSON, calls
 * the cache, and returns an anonymous result that is serialized as the JSON reply. A true return
 * means the message was handled and result holds that reply.
 */
using Newtonsoft.Json;
using System;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Persistance;

namespace NorvoFen.Main.Preview.UI.InlineEditing.Caching
{

    internal sealed class InternalPreviewCachingScriptCommunicator
    {
        /// <summary>
        /// Looked up on every use, so the handlers always reach the current MainHost instance.
        /// </summary>
        private static IPersistanceEnvironment Environment
        {
            get { return MainHost.Instance; }
        }

        public bool DispatchScriptCall(string message, object data, out string result)
        {
            // A null message throws here. A message without the prefix returns false so that
            // another dispatcher can take it.
            if (!message.StartsWith("caching_"))
            {
                result = null;
                return false;
            }

            // Any null-conditional calls below mean a null JObject does not throw. get, set and
            // remove then report success false.
            var json = NorvoFenJsonHelper.GetJObject(data);
            switch (message)
            {
                case "caching_get":

                    result = JsonConvert.SerializeObject(get(json));
                    return true;

                case "caching_set":

                    result = JsonConvert.SerializeObject(set(json));
                    return true;

                case "caching_remove":

                    result = JsonConvert.SerializeObject(remove(json));
                    return true;

                case "caching_clear":

                    result = JsonConvert.SerializeObject(clear(json));
                    return true;
            }

            // Reached for an unknown "caching_" message. It returns false with a null result.
            result = null;
            return false;
        }

        private static object get(Newtonsoft.Json.Linq.JToken json)
        {
            var model = json?.ToObject<GetModel>();
            if (model == null)
            {
                return new { success = false };
            }

            // A null Key is looked up as the empty string, while the reply still echoes the null
            // Key.
            return new { success = true, key = model.Key, value = Environment.SystemCache.Get(model.Key ?? string.Empty, model.Fallback) };

        }

        private static object set(Newtonsoft.Json.Linq.JToken json)
        {
            var model = json?.ToObject<SetModel>();
            if (model == null)
            {
                return new { success = false };
            }

            // A null Key stores under the empty string. The reply repeats the Key and Value as
            // sent.
            Environment.SystemCache.Set(model.Key ?? string.Empty, model.Value);
            return new { success = true, key = model.Key, value = model.Value };
        }

        private static object remove(Newtonsoft.Json.Linq.JToken json)
        {
            var model = json?.ToObject<RemoveModel>();
            if (model == null)
            {
                return new { success = false };
            }

            Environment.SystemCache.Remove(model.Key ?? string.Empty);
            return new { success = true, key = model.Key };
        }

        /// <summary>
        /// Clears even when no data was sent, passing a null Reason to ClearCache and still
        /// replying with success true.
        /// </summary>
        private object clear(Newtonsoft.Json.Linq.JObject json)
        {
            var model = json?.ToObject<ClearModel>();
            Environment.SystemCache.ClearCache(model?.Reason);
            return new { success = true, reason = model?.Reason };
        }

        /// <summary>
        /// Json.NET binds these properties to the incoming JSON fields by name.
        /// </summary>
        private sealed class GetModel
        {
            public string Key { get; set; }
            public string Fallback { get; set; }
        }

        private sealed class RemoveModel
        {
            public string Key { get; set; }
        }

        private sealed class SetModel
        {
            public string Key { get; set; }
            public string Value { get; set; }
        }

        private sealed class ClearModel
        {
            public string Reason { get; set; }
        }
    }
}
