using System;
using System.Collections.Generic;

namespace NorvoFen.CommonInterfaces
{
    /// <summary>
    /// Named values (of an article, a dialog, a layout item): a dictionary from name to value that
    /// can copy itself.
    /// </summary>
    [Serializable]
    public class StringObjectDictionary : Dictionary<string, object>, ICloneable
    {
        public StringObjectDictionary()
        {
        }

        public StringObjectDictionary(IDictionary<string, object> values)
            : base(values)
        {
        }

        /// <summary>
        /// A new dictionary with the same names and values.
        /// </summary>
        public object Clone()
        {
            return new StringObjectDictionary(this);
        }

        /// <summary>
        /// Takes over the names and values of the other dictionary, dropping the own ones.
        /// </summary>
        public void Assign(IDictionary<string, object>? source)
        {
            Clear();
            if (source == null) return;
            foreach (var pair in source) this[pair.Key] = pair.Value;
        }
    }
}
