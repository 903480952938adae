/*
 * Shows the reorder dialog modally for one page id and returns its modification flag, which is
 * read before the using declaration disposes the form.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.Pages.Reordering
{
	public static class PageTreeReorderShowHelper
	{
		public static bool ShowReorderForm(IWin32Window? owner, int selectedPageId)
		{
			using PageTreeReorderForm form = new PageTreeReorderForm();
			form.Initialize(selectedPageId);
			form.ShowDialog(owner);
			return form.WasSomethingModified;
		}
	}
}
