/*
 * Internal enum of three DPI kinds, visible only inside this assembly.
 */
namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    internal enum HighDpiType
    {
        Effective,
        Angular,
        Raw
    }
}
