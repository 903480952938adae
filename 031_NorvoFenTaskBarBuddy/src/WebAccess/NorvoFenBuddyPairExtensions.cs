/*
 * Looks up a pair by name in a collection and returns its text or binary value.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.TaskBarBuddy.WebAccess.Models;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.WebAccess
{

    internal static class NorvoFenBuddyPairExtensions
    {

        /// <summary>
        /// Returns null for a null collection, a null or empty key, or no match. With duplicate
        /// names the first one wins, and names compare case-insensitively, so key "Mode" also
        /// matches "MODE". A match whose Value is null looks the same as no match.
        /// </summary>
        public static string GetValue(this ICollection<NorvoFenBuddyPair> values, string key)
        {
            if (values == null || string.IsNullOrEmpty(key))
            {
                return null;
            }

            NorvoFenBuddyPair value1 = values.FirstOrDefault(v => v.Name.EqualsNoCase(key));
            return value1?.Value;
        }


        public static byte[] GetValueBin(this ICollection<NorvoFenBuddyPair> values, string key)
        {
            if (values == null || string.IsNullOrEmpty(key))
            {
                return null;
            }

            NorvoFenBuddyPair value1 = values.FirstOrDefault(v => v.Name.EqualsNoCase(key));
            return value1?.ValueBinary;
        }
    }
}
