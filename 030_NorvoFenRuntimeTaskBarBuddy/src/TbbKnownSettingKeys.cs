/*
 * Holds the setting keys; the same literals appear inline in other settings code.
 */
namespace NorvoFen.RuntimeTaskBarBuddy
{
    internal static class TbbKnownSettingKeys
    {
        public const string 
            UseTbb = @"useTbb",
            Proxy = @"proxy",
            Projects = @"projects";
    }
}
