/*
 * Clear resets the selected item to Websites, the first menu entry; Recalculate has an empty body.
 */
namespace NorvoFen.Main.Shell.UI.Navigation
{
    public static class LeftNavigationContextExtensions
    {
        public static void Clear(this LeftNavigationContext context)
        {
            context.ActiveItem = MenuItemKind.Websites;
        }

        public static void Recalculate(this LeftNavigationContext context)
        {
        }
    }
}
