/*
 * Two notification modes, Normal and Live; Normal is the zero default.
 */
namespace NorvoFen.Main.Main.LeftLayoutSection
{
    public enum NotifyMode
    {
        Normal,

        Live
    }
}
