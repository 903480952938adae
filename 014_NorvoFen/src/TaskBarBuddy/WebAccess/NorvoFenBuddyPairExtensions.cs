/*
 * Looks up a named entry in a server response's name/value pairs, as text or as binary.
 */
using System.Collections.Generic;
using System.Linq;
using ZetaShortPaths;
using ServiceReferenceBuddyCommunication;

namespace NorvoFen.TaskBarBuddy.WebAccess;

static class NorvoFenBuddyPairExtensions
{
    /// <summary>
    /// Returns the first pair whose Name matches key via EqualsNoCase; a null collection, an empty
    /// key or no match gives null.
    /// </summary>
    public static string GetValue(this ICollection<NorvoFenBuddyPair> values, string key)
    {
        if (values == null || string.IsNullOrEmpty(key)) return null;
        var keyValuePair = values.FirstOrDefault(v => v.Name.EqualsNoCase(key));
        return keyValuePair?.Value;
    }

    public static byte[] GetValueBin(this ICollection<NorvoFenBuddyPair> values, string key)
    {
        if (values == null || string.IsNullOrEmpty(key)) return null;
        var keyValuePair = values.FirstOrDefault(v => v.Name.EqualsNoCase(key));
        return keyValuePair?.ValueBinary;
    }
}
