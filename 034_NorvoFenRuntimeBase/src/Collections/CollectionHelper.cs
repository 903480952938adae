using System.Collections.Generic;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>Look-ups in the maps of IDs to texts that lists fill once and read per row.</summary>
    public static class CollectionHelper
    {
        /// <summary>The text stored for the key; null when the map is null or holds no such key.</summary>
        public static string GetDictionaryString(this IDictionary<int, string> dictionary, int key) =>
            dictionary != null && dictionary.TryGetValue(key, out var text) ? text : null;
    }
}
