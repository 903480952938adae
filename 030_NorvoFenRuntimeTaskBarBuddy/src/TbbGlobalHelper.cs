/*
 * Reads and writes the useTbb and proxy settings through TbbSettings. useTbb falls back to "True"
 * when the key is missing, and a null proxy is stored as an empty string.
 */
using System;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.RuntimeTaskBarBuddy
{
    public static class TbbGlobalHelper
    {
        public static bool UseTbb
        {
            get => ConvertHelper.ToBoolean(TbbSettings.GetValue("useTbb", bool.TrueString), true);
            set => TbbSettings.SetValue("useTbb", value.ToString());
        }

        public static string? SerializedProxy
        {
            get => TbbSettings.GetValue("proxy");
            set => TbbSettings.SetValue("proxy", value ?? String.Empty);
        }
    }
}
