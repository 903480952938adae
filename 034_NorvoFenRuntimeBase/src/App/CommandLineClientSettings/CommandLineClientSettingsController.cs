using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.App.CommandLineClientSettings
{
    /// <summary>
    /// Settings given to a program on its command line, which take the place of the stored settings
    /// of the same key (the programs ask it first when they read a setting):
    /// <code>-clientsetting key=value</code> or <code>-clientsetting:key=value</code>, as often as
    /// needed. Keys are compared without regard to case; a later value for the same key wins.
    /// </summary>
    public sealed class CommandLineClientSettingsController
    {
        private const string OptionName = @"clientsetting";

        private readonly Dictionary<string, string> _settings = new(StringComparer.OrdinalIgnoreCase);

        public CommandLineClientSettingsController()
            : this(Environment.GetCommandLineArgs().Skip(1))
        {
        }

        internal CommandLineClientSettingsController(IEnumerable<string> arguments)
        {
            var args = (arguments ?? Enumerable.Empty<string>()).ToList();

            for (var i = 0; i < args.Count; i++)
            {
                var name = args[i]?.TrimStart('-', '/');
                if (string.IsNullOrEmpty(name) || args[i].Length == name.Length) continue;

                string pair;
                if (name.Equals(OptionName, StringComparison.OrdinalIgnoreCase))
                {
                    if (i + 1 >= args.Count) break;
                    pair = args[++i];
                }
                else if (name.StartsWith(OptionName + @":", StringComparison.OrdinalIgnoreCase))
                {
                    pair = name.Substring(OptionName.Length + 1);
                }
                else
                {
                    continue;
                }

                var equals = pair?.IndexOf('=') ?? -1;
                if (equals <= 0) continue;

                _settings[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1);
            }
        }

        /// <summary>
        /// The value given for the key on the command line; false (and null) when none is given.
        /// </summary>
        public bool GetValue(string key, out string value)
        {
            if (key != null && _settings.TryGetValue(key, out value)) return true;

            value = null;
            return false;
        }
    }
}
