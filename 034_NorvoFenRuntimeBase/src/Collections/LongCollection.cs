using System.Collections.Generic;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// A list of IDs (e.g. of build jobs), copied from the collection it is made from.
    /// </summary>
    public class LongCollection : List<long>
    {
        public LongCollection()
        {
        }

        public LongCollection(IEnumerable<long> values)
            : base(values ?? new long[0])
        {
        }
    }
}
