using System;

namespace NorvoFen.RuntimeBase.Collections
{
    /// <summary>
    /// A pair of values for the items of combo boxes and list boxes (a name with its ID or enum value):
    /// the list shows the first one. It is a <see cref="Tuple{T1,T2}"/> (the callers read the items back
    /// as such), equal to another when both values are.
    /// </summary>
    public class MyTuple<T1, T2> : Tuple<T1, T2>
    {
        public MyTuple(T1 item1, T2 item2)
            : base(item1, item2)
        {
        }

        public override string ToString()
        {
            return Item1?.ToString() ?? string.Empty;
        }
    }
}
