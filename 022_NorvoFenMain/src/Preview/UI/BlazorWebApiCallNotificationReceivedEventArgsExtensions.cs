/*
 * Resolves which command a notification means; a "Cmd" entry in the parameters can stand in for,
 * or override, the plain command name.
 */
using ZetaShortPaths;

namespace NorvoFen.Main.Preview.UI;

public static class BlazorWebApiCallNotificationReceivedEventArgsExtensions
{
    public static bool IsEffectiveCommandName(this BlazorWebApiCallNotificationReceivedEventArgs args, string name)
    {
        // A case-insensitive match on CommandName wins first; the "Cmd" parameter is checked only
        // when that fails, so either source can satisfy the test.
        bool nameIs = args.CommandName.EqualsNoCase(name);

        if (!nameIs)
        {
            var parameters = args.CommandParameters;

            if (parameters == null)
            {
                return false;
            }

            string? cmdByPara = parameters.GetValue("Cmd", defaultValue: null);

            if (cmdByPara.EqualsNoCase(name))
            {
                return true;
            }

            return false;
        }

        return true;
    }

    /// <summary>
    /// 优先从CommandParameters里面取名字，再取CommandName
    /// </summary>
    public static string GetEffectiveCommandName(this BlazorWebApiCallNotificationReceivedEventArgs args)
    {
        // A missing or empty "Cmd" value falls back to CommandName, which is returned as is, even
        // when null.
        string? nameByPara = args.CommandParameters?.GetValue("Cmd", defaultValue: null);

        if (!string.IsNullOrEmpty(nameByPara))
        {
            return nameByPara;
        }

        return args.CommandName!;
    }
}
