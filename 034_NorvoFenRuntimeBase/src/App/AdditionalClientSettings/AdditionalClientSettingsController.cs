using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeBase.App.AdditionalClientSettings
{
    /// <summary>
    /// Settings that the maker's server hands to a client in addition to the stored ones. The server's
    /// file is stored in the program's settings folder; its values (a JSON object of names and
    /// values, or lines "name=value") are read from there when the controller is created and each
    /// time a new file is stored. Names are compared without regard to case.
    /// </summary>
    public sealed class AdditionalClientSettingsController
    {
        private const string FileName = @"AdditionalClientSettings.txt";

        private readonly IAdditionalClientSettingsEnvironment _environment;
        private readonly object _lock = new();
        private Dictionary<string, string> _values = new(StringComparer.OrdinalIgnoreCase);

        public AdditionalClientSettingsController(IAdditionalClientSettingsEnvironment environment)
        {
            _environment = environment ?? throw new ArgumentNullException(nameof(environment));

            var file = filePath;
            if (file != null && File.Exists(file))
            {
                try
                {
                    _values = parse(File.ReadAllText(file));
                }
                catch (Exception x) when (x is IOException or UnauthorizedAccessException)
                {
                    LogCentral.SafeLogWarn(x, $"Could not read the additional client settings from „{file}“.");
                }
            }
        }

        private string filePath
        {
            get
            {
                var folder = _environment.MiscSettingsFolderPath;
                return folder == null ? null : Path.Combine(folder.FullName, FileName);
            }
        }

        /// <summary>
        /// Stores the server's new settings file and uses its values from now on.
        /// </summary>
        public void StoreNewFile(string fileContent)
        {
            var values = parse(fileContent);

            var file = filePath;
            if (file != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(file)!);
                File.WriteAllText(file, fileContent ?? string.Empty);
            }

            lock (_lock) _values = values;
        }

        public bool GetValue(string key, out string value)
        {
            lock (_lock)
            {
                if (key != null && _values.TryGetValue(key, out value)) return true;
            }

            value = null;
            return false;
        }

        private static Dictionary<string, string> parse(string content)
        {
            var result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            if (string.IsNullOrWhiteSpace(content)) return result;

            if (content.TrimStart().StartsWith(@"{", StringComparison.Ordinal))
            {
                foreach (var property in JObject.Parse(content).Properties())
                {
                    result[property.Name] = property.Value.Type == JTokenType.String
                        ? property.Value.ToString()
                        : property.Value.ToString(Newtonsoft.Json.Formatting.None);
                }

                return result;
            }

            using var reader = new StringReader(content);
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                var equals = line.IndexOf('=');
                if (equals <= 0 || line.TrimStart().StartsWith(@"#", StringComparison.Ordinal)) continue;

                result[line.Substring(0, equals).Trim()] = line.Substring(equals + 1).Trim();
            }

            return result;
        }
    }
}
