using System.Collections.Generic;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// A list of texts (file paths, names, ...), as <see cref="IntCollection"/> is one of IDs.
    /// </summary>
    public class StringCollection : List<string>
    {
        public StringCollection()
        {
        }

        public StringCollection(IEnumerable<string> values)
            : base(values ?? new string[0])
        {
        }
    }
}
