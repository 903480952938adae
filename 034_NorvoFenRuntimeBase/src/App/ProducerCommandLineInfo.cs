using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.App
{
    /// <summary>
    /// What the program was told on its command line. Options start with "-" or "--"; a value
    /// follows as "-name=value" or as the next argument ("-name value"), except for the switches
    /// below, which take none. The one argument that is no option nor value is the website project
    /// (its folder or content file). Names are compared without regard to case.
    /// <code>
    /// -build -publish "C:\Websites\Example"
    /// -command upgrade-project -dbversion=5 "C:\Websites\Example"
    /// -importfromactivedirectory "Main office" "C:\Websites\Example"
    /// </code>
    /// </summary>
    public sealed partial class ProducerCommandLineInfo
    {
        private static readonly Dictionary<string, CommandLineCommands> _commandSwitches = new(StringComparer.OrdinalIgnoreCase)
        {
            [@"build"] = CommandLineCommands.Build,
            [@"rebuild"] = CommandLineCommands.Rebuild,
            [@"publish"] = CommandLineCommands.Publish,
            [@"republish"] = CommandLineCommands.Republish,
            [@"compactdatabase"] = CommandLineCommands.CompactDatabase,
            [@"createdatabaseviews"] = CommandLineCommands.CreateDatabaseViews,
        };

        private static readonly HashSet<string> _switches = new(StringComparer.OrdinalIgnoreCase)
        {
            @"uitest",
            @"quit",
            @"nonblockinggui",
            @"keep-temp-files",
        };

        private static ProducerCommandLineInfo _current;
        private static readonly object _typeLock = new();

        private readonly Dictionary<string, string> _values = new(StringComparer.OrdinalIgnoreCase);
        private readonly List<CommandLineCommands> _commands = new();
        private readonly string _webFileOrFolderPath;

        internal ProducerCommandLineInfo(IEnumerable<string> arguments)
        {
            var args = (arguments ?? Enumerable.Empty<string>()).ToList();

            for (var i = 0; i < args.Count; i++)
            {
                var arg = args[i];
                if (string.IsNullOrEmpty(arg)) continue;

                if (!isOption(arg))
                {
                    // The first free argument is the project; further ones are ignored.
                    if (isUrl(arg)) _url ??= arg; else _webFileOrFolderPath ??= arg;
                    continue;
                }

                var name = arg.TrimStart('-');
                string value = null;

                var equals = name.IndexOf('=');
                if (equals >= 0)
                {
                    value = name.Substring(equals + 1);
                    name = name.Substring(0, equals);
                }
                else if (!_commandSwitches.ContainsKey(name) && !_switches.Contains(name) &&
                         i + 1 < args.Count && !isOption(args[i + 1]))
                {
                    value = args[++i];
                }

                if (_commandSwitches.TryGetValue(name, out var command))
                {
                    _commands.Add(command);
                }
                else if (name.Equals(@"command", StringComparison.OrdinalIgnoreCase))
                {
                    _commands.Add(CommandLineCommands.ExecuteCommand);
                }
                else if (name.Equals(@"importfromactivedirectory", StringComparison.OrdinalIgnoreCase))
                {
                    _commands.Add(CommandLineCommands.ImportFromActiveDirectory);
                }

                _values[name] = value ?? string.Empty;
            }
        }

        /// <summary>
        /// The command line of the running program.
        /// </summary>
        public static ProducerCommandLineInfo Current
        {
            get
            {
                lock (_typeLock)
                {
                    return _current ??= new ProducerCommandLineInfo(Environment.GetCommandLineArgs().Skip(1));
                }
            }
        }

        /// <summary>
        /// Set by the program: finds the first website project in the user's projects folder, for a
        /// command line that names none.
        /// </summary>
        public static Func<string> GetFirstProjectFolderPath { get; set; }

        /// <summary>
        /// The website project the command line names; without one, the first project the program
        /// finds (see GetFirstProjectFolderPath), else null.
        /// </summary>
        public string WebFileOrFolderPath => _webFileOrFolderPath ?? GetFirstProjectFolderPath?.Invoke();

        public IEnumerable<CommandLineCommands> CommandsToPerform => _commands.AsReadOnly();

        /// <summary>
        /// The name of the command-line task given with "-command".
        /// </summary>
        public string CommandToExecute => GetValue(@"command");

        /// <summary>
        /// The Active Directory import configuration given with "-importfromactivedirectory".
        /// </summary>
        public string ImportUsersAndGroupFromActiveDirectoryConfigurationName => GetValue(@"importfromactivedirectory");

        /// <summary>-uitest: the program runs under a UI test.</summary>
        public bool WantUiTestMode => _values.ContainsKey(@"uitest");

        /// <summary>-quit: the program ends after it has performed its commands.</summary>
        public bool QuitAfterCommands => _values.ContainsKey(@"quit");

        /// <summary>-nonblockinggui: no modal dialogs, messages go to the log.</summary>
        public bool IsNonblockingGui => _values.ContainsKey(@"nonblockinggui");

        public bool WantCreateDatabaseViews => _commands.Contains(CommandLineCommands.CreateDatabaseViews);

        public string UserName => GetValue(@"username");

        public string Password => GetValue(@"password");

        /// <summary>
        /// The value of an option; the default when the option is not given. A switch or an option
        /// without a value gives an empty string.
        /// </summary>
        public string GetValue(string name, string defaultValue = null)
        {
            return name != null && _values.TryGetValue(name.TrimStart('-'), out var value) ? value : defaultValue;
        }

        /// <summary>
        /// Sets value to the option's value when the option is given; leaves it otherwise.
        /// </summary>
        public bool TryGetValue(string name, ref string value)
        {
            if (name == null || !_values.TryGetValue(name.TrimStart('-'), out var found)) return false;

            value = found;
            return true;
        }

        private static bool isOption(string arg)
        {
            return arg.Length > 1 && arg[0] == '-' && !char.IsDigit(arg[1]);
        }
    }
}
