/*
 * Holds the selected left navigation item, shared through the main form context.
 */
namespace NorvoFen.Main.Shell.UI.Navigation
{
    public sealed class LeftNavigationContext
    {
        public MenuItemKind ActiveItem { get; set; }
    }
}
