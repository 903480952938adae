using System;
using System.Diagnostics;

namespace NorvoFen.LicensingV17
{
    /// <summary>
    /// Diagnostic trace of the licensing steps of the host (start, restored state, storing and
    /// reading of the license values). Values are written only as "set"/"empty" and their length,
    /// never as text, and writing never throws.
    /// </summary>
    public sealed class LicenseDiagnosticLog
    {
        public static LicenseDiagnosticLog Current { get; } = new LicenseDiagnosticLog();

        public void Failure(string eventName, string area, Exception exception) =>
            write($"{eventName} [{area}]: {exception?.GetType().Name}: {exception?.Message}");

        public void State(string eventName, bool hasVersion, bool isFreeware, bool hasKey) =>
            write($"{eventName}: version={hasVersion}, freeware={isFreeware}, key={hasKey}");

        public void ValueAccess(string eventName, string scope, string name, object value, bool hasStorage, Exception exception = null) =>
            write($"{eventName} [{scope}] {name}: {describe(value)}, storage={hasStorage}" +
                  (exception == null ? string.Empty : $", {exception.GetType().Name}: {exception.Message}"));

        private static string describe(object value) =>
            value == null ? @"null" : value is string text ? text.Length == 0 ? @"empty" : $"set ({text.Length} chars)" : $"set ({value.GetType().Name})";

        private static void write(string text)
        {
            try
            {
                Trace.WriteLine(@"License: " + text);
            }
            catch (Exception)
            {
                // Diagnostics never break licensing.
            }
        }
    }
}
