/*
 * Answers preview-script calls whose names start with "caching_" by reading, writing, removing or
 * clearing entries in the host's SystemCache. DispatchScriptCall parses the key argument as a JSON
 * object and picks a handler by exact function name. The handler binds the object to a small
 * model, calls the cache, and returns an anonymous object that is serialized to JSON, for example
 * {"success":true,"key":"k"} after a remove. The return value tells the caller whether this class
 * handled the call.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Persistance;

namespace NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.Caching
{
    internal sealed class CachingScriptCommunicator
    {
        /// <summary>
        /// Resolves MainHost.Instance on each access, so every handler uses whatever host is
        /// current.
        /// </summary>
        private static IPersistanceEnvironment Environment
        {
            get { return MainHost.Instance; }
        }

        public bool DispatchScriptCall(string function, string key, out string result)
        {
            // Names without the prefix are left to other handlers. A null function throws here,
            // because StartsWith is called on it.
            if (!function.StartsWith("caching_"))
            {
                result = null;
                return false;
            }

            // Parsing happens before the switch, so even an unknown "caching_" name needs valid
            // JSON object text. JObject.Parse throws otherwise.
            var json = JObject.Parse(key);
            switch (function)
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

            // Reached for a "caching_" name that has no case. The caller sees false with a null
            // result, as for names without the prefix.
            result = null;
            return false;
        }

        private static object get(Newtonsoft.Json.Linq.JToken json)
        {

            var model = json.ToObject<GetModel>();
            if (model == null)
            {
                return new { success = false };
            }

            // A missing Key is looked up as the empty string, but the reply echoes the original
            // Key, which may be null. Fallback is handed to Get with the key.
            return new { success = true, key = model.Key, value = Environment.SystemCache.Get(model.Key ?? string.Empty, model.Fallback) };

        }

        private static object set(Newtonsoft.Json.Linq.JToken json)
        {
            var model = json.ToObject<SetModel>();
            if (model == null)
            {
                return new { success = false };
            }

            // The stored value is echoed back unchanged in the reply.
            Environment.SystemCache.Set(model.Key ?? string.Empty, model.Value);
            return new { success = true, key = model.Key, value = model.Value };
        }

        private static object remove(Newtonsoft.Json.Linq.JToken json)
        {
            var model = json.ToObject<RemoveModel>();
            if (model == null)
            {
                return new { success = false };
            }

            Environment.SystemCache.Remove(model.Key ?? string.Empty);
            return new { success = true, key = model.Key };
        }

        /// <summary>
        /// Unlike the other handlers, this one has no failure path. A missing Reason passes null to
        /// ClearCache, and success is always true.
        /// </summary>
        private object clear(Newtonsoft.Json.Linq.JObject json)
        {
            var model = json.ToObject<ClearModel>();
            Environment.SystemCache.ClearCache(model?.Reason);
            return new { success = true, reason = model?.Reason };
        }

        /// <summary>
        /// Property names match the JSON fields by Json.NET's default name binding.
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
