// Stand-in for ZetaStructuresHelper of the maker's library (written from its caller): checks on
// drawing structures.
using System.Drawing;

namespace Zeta.VoyagerLibrary.Core.Common;

public static class ZetaStructuresHelper
{
    /// <summary>
    /// True for a colour given by its value or name: not Color.Empty and not a system colour, which
    /// follows the Windows theme.
    /// </summary>
    public static bool IsOrdinaryColor(Color color) => !color.IsEmpty && !color.IsSystemColor;
}
