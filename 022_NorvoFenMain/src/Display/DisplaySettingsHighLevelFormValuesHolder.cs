using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable

namespace NorvoFen.Main.Display
{
    /// <summary>
    /// Holds the form's entered values keyed by field name; keys are unique and compared ordinally
    /// with case sensitivity.
    /// </summary>
    internal sealed class DisplaySettingsHighLevelFormValuesHolder
    {

        /// <summary>
        /// Builds a new snapshot dictionary of each value's ObjectValue, so later changes to the
        /// holder do not show in it.
        /// </summary>
        public Dictionary<string, object> ToDictionary()
        {
            return _formValues.ToDictionary(pair => pair.Key, pair => pair.Value.ObjectValue);
        }

        /// <summary>
        /// Throws ArgumentException when the key is already present; use the indexer setter to
        /// overwrite instead.
        /// </summary>
        public void Add(string key, DisplaySettingsBoundValue value)
        {
            _formValues.Add(key, value);
        }

        /// <summary>
        /// Checks whether a specified key is contained in the dictionary.
        /// </summary>
        /// <param name="fieldName">The key to be checked.</param>
        /// <returns>True for key found.</returns>
        public bool ContainsKey(string fieldName)
        {
            return _formValues.ContainsKey(fieldName);
        }

        /// <summary>
        /// Clears all form values.
        /// </summary>
        public void Clear()
        {
            _formValues.Clear();
        }

        /// <summary>
        /// Provides a getter and setter for the dictionary.
        /// </summary>
        /// <param name="key">The key to be get or set.</param>
        /// <returns>The value found.</returns>
        /// <exception cref="System.Collections.Generic.KeyNotFoundException">If no value with the specified key is found.</exception>
        /// <exception cref="ArgumentNullException">If key is null.</exception>
        public DisplaySettingsBoundValue this[string key]
        {
            get
            {
                if (_formValues.TryGetValue(key, out DisplaySettingsBoundValue? value))
                {
                    return value;
                }
                // Thrown explicitly so the message names the missing key.
                throw new KeyNotFoundException($"Schlüssel nicht gefunden: '{key}'.");
            }
            set
            {
                // Adds the key when absent and replaces the value when present.
                _formValues[key] = value;
            }
        }

        private readonly Dictionary<string, DisplaySettingsBoundValue> _formValues = new();

    }

}
