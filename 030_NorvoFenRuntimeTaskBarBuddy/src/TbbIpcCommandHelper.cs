/*
 * Splits a raw IPC string such as "GotoElement?id=5&x" into a command name and a parameter
 * dictionary. The text before the first '?' becomes the command after trimming. The rest is split
 * on '&', and each part is split on its first '='.
 */
using System.Collections.Generic;

namespace NorvoFen.RuntimeTaskBarBuddy
{
    public static class TbbIpcCommandHelper
    {
        public static TbbIpcParsedCommandAndParameters ParseRawCommandAndParams(string rawCommand)
        {
            TbbIpcParsedCommandAndParameters result = new TbbIpcParsedCommandAndParameters();

            // Null or empty input gives an empty command and no parameters. Whitespace-only input
            // is trimmed to an empty command.
            if (string.IsNullOrEmpty(rawCommand))
            {
                result.Command = string.Empty;
            }
            else
            {
                rawCommand = rawCommand.Trim();

                // Only the first '?' separates the command, so any later '?' stays inside
                // parameter text.
                int pos = rawCommand.IndexOf('?');
                if (pos < 0)
                {
                    result.Command = rawCommand;
                }
                else
                {
                    result.Command = rawCommand.Substring(0, pos);

                    string[] parameterList = rawCommand.Substring(pos + 1).Split('&'); // Parts are separated with a '&' e.g. Param1=Value2&Param2=Value2&Param3=Value3
                    foreach (string pair in parameterList)
                    {
                        // Example: "cmd?" leaves an empty remainder, so one empty pair is parsed
                        // and Parameters[""] is set to "". Keys are compared case-sensitively.
                        string[] parts = pair.Split(new[] { '=' }, 2);
                        // A bare name such as b maps to itself; a=b=c gives a the value b=c.
                        // Repeated names keep the last value.
                        result.Parameters[parts[0]] = parts.Length switch
                        {
                            1 => parts[0],
                            2 => parts[1],
                            _ => result.Parameters[parts[0]],
                        };
                    }
                }
            }

            return result;
        }
    }

    public sealed class TbbIpcParsedCommandAndParameters
    {
        public string Command { get; internal set; }

        public Dictionary<string, string> Parameters { get; } = new Dictionary<string, string>();
    }
}
