using System;

namespace NorvoFen.RuntimeBase.Sys
{
    public static class DisposeAndTextExtensions
    {
        /// <summary>
        /// Disposes the object when there is one (a field that may never have been set); an error of
        /// the disposal is not handed on.
        /// </summary>
        public static void CheckDispose(this IDisposable disposable)
        {
            if (disposable == null) return;

            try
            {
                disposable.Dispose();
            }
            catch (ObjectDisposedException)
            {
            }
        }

        /// <summary>
        /// The text without white space at its ends; null stays null.
        /// </summary>
        public static string TrimIntelligent(this string text)
        {
            return text?.Trim();
        }
    }
}
