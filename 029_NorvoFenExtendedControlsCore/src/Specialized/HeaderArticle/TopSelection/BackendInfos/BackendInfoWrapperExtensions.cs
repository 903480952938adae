/*
 * Compares header item wrappers by Index alone, treating null as empty. Two different wrappers at
 * the same Index count as equal, and one null with one present always counts as changed.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos
{
    internal static class BackendInfoWrapperExtensions
    {
        public static bool WasChanged(this BackendHeaderItemWrapper? before, BackendHeaderItemWrapper? after)
        {
            if (IsEmpty(before) && IsEmpty(after))
            {
                return false;
            }

            if (IsEmpty(before) || IsEmpty(after))
            {
                return true;
            }

            // Both are non-null here; wrappers at Index 2 and 3 report a change, two at Index 2 do
            // not.
            return
                before?.Index != after?.Index;
        }

        private static bool IsEmpty(this BackendHeaderItemWrapper? one)
        {
            return one == null;
        }

        public static bool IsEqualTo(this BackendHeaderItemWrapper? one, BackendHeaderItemWrapper? two)
        {
            if (IsEmpty(one) && IsEmpty(two))
            {
                return true;
            }

            if (IsEmpty(one) || IsEmpty(two))
            {
                return false;
            }

            return
                one?.Index == two?.Index;
        }
    }
}
