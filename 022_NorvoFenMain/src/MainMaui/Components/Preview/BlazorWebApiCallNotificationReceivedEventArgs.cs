/*
 * Holds the command name and string parameters of a web API call notification, and works out which
 * command applies, where a "Cmd" parameter can stand in for the name.
 */
using System;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Preview
{
    public sealed class BlazorWebApiCallNotificationReceivedEventArgs : EventArgs
    {
        public string CommandName { get; set; }
        public StringStringDictionary CommandParameters { get; set; }
    }

    public static class BlazorWebApiCallNotificationReceivedEventArgsExtensions
    {
        /// <summary>
        /// The match ignores case and succeeds when either CommandName or the "Cmd" parameter
        /// equals name; null CommandParameters counts as no match.
        /// </summary>
        public static bool IsEffectiveCommandName(this BlazorWebApiCallNotificationReceivedEventArgs args, string name)
        {
            if (!args.CommandName.EqualsNoCase(name))
            {
                if (args.CommandParameters?.GetValue("Cmd", null).EqualsNoCase(name) != true)
                {
                    return false;
                }
            }
            return true;
        }

        public static string GetEffectiveCommandName(this BlazorWebApiCallNotificationReceivedEventArgs args)
        {
            // A non-empty "Cmd" parameter takes precedence, e.g. CommandName "Call" with Cmd
            // "Save" yields "Save".
            string effectiveCommand =
                args.CommandParameters?.GetValue("Cmd", null);

            if (!string.IsNullOrEmpty(effectiveCommand))
                return effectiveCommand;

            return args.CommandName;
        }
    }
}
