using DevExpress.XtraBars;

namespace NorvoFen.ExtendedControls.Core
{
	public static class BarItemExtensions
	{
		public static void SetVisible(this BarItem item, bool visible)
		{
			var visibility = visible ? BarItemVisibility.Always : BarItemVisibility.Never;
			if (item.Visibility != visibility) item.Visibility = visibility;
		}

		public static bool IsVisible(this BarItem item)
			=> item.Visibility == BarItemVisibility.Always || item.Visibility == BarItemVisibility.OnlyInRuntime;
	}
}
