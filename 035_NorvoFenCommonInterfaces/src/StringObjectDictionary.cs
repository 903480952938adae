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
        /// The value of the name; null for a name that has none.
        /// </summary>
        public new object? this[string name]
        {
            get => GetValue(name, null);
            set => base[name] = value!;
        }

        /// <summary>
        /// A new dictionary with the same names and values.
        /// </summary>
        public object Clone()
        {
            return new StringObjectDictionary(this);
        }

        /// <summary>
        /// The value of the name; <paramref name="defaultValue"/> for a name that has none.
        /// </summary>
        public object? GetValue(string name, object? defaultValue)
        {
            return name != null && TryGetValue(name, out var value) ? value : defaultValue;
        }

        /// <summary>
        /// Sets the value of the name; null removes the name.
        /// </summary>
        public void SetValue(string name, object? value)
        {
            if (value == null) Remove(name);
            else this[name] = value;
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
