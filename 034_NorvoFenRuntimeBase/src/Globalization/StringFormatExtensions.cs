using System.Globalization;

namespace NorvoFen.RuntimeBase.Globalization
{
    /// <summary>Composite formatting written on the format text: "{0} of {1}".Frmt(a, b).</summary>
    public static class StringFormatExtensions
    {
        /// <summary>The text with its placeholders filled, in the current culture.</summary>
        public static string Frmt(this string format, params object[] args) =>
            string.Format(CultureInfo.CurrentCulture, format ?? string.Empty, args);
    }
}
