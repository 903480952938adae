using System.Collections.Generic;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// A set of IDs, each at most once.
    /// </summary>
    public class UniqueIntCollection : HashSet<int>
    {
        public UniqueIntCollection()
        {
        }

        public UniqueIntCollection(IEnumerable<int> values)
            : base(values ?? new int[0])
        {
        }

        public void AddRange(IEnumerable<int> values)
        {
            if (values != null) UnionWith(values);
        }
    }
}
