using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// A dictionary that also gives the values of several keys at once.
    /// </summary>
    public class DictionaryEx<TKey, TValue> : Dictionary<TKey, TValue>
    {
        /// <summary>
        /// The values of those keys that are in the dictionary, in the keys' order; keys without an
        /// entry are skipped.
        /// </summary>
        public IEnumerable<TValue> GetValueListByKeys(IEnumerable<TKey> keys)
        {
            foreach (var key in keys ?? Enumerable.Empty<TKey>())
            {
                if (key != null && TryGetValue(key, out var value)) yield return value;
            }
        }
    }
}
