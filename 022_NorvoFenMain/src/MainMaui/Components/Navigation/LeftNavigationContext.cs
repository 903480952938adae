/*
 * Holds the sidebar's active item, which starts as Pages and goes back to Pages on Clear;
 * LeftNavigation reads and writes it.
 */
namespace NorvoFen.Main.MainMaui.Components.Navigation
{
	public sealed class LeftNavigationContext
	{
		public MenuItemKind ActiveItem { get; set; } = MenuItemKind.Pages;
	}

	public static class LeftNavigationContextExtensions
	{
		public static void Clear(this LeftNavigationContext context)
		{
			context.ActiveItem = MenuItemKind.Pages;
		}

		public static void Recalculate(this LeftNavigationContext context)
		{
		}
	}
}
