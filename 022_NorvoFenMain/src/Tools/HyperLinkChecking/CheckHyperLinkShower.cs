/*
 * Shows a wizard modally. Only when it closes with DialogResult.Abort does this pass the wizard's
 * PageID and ArticleID to the main tree's Goto as an article target.
 */
using System.Windows.Forms;
using NorvoFen.Main.Main;

namespace NorvoFen.Main.Tools.HyperLinkChecking
{
	internal static class CheckHyperLinkShower
	{
		public static void Show(IWin32Window owner)
		{
			using var f = new CheckHyperlinksSkinnedWizardForm();
			if (f.ShowDialog(owner) == DialogResult.Abort)
			{
				NorvoFen.Main.Shell.UI.Main.BusinessLogic.MainTreeGotoController.Goto(new NorvoFen.Main.PageContent.UI.ColumnView.GotoSelectInfo
				{
					PageID = f.PageID,
					ID = f.ArticleID,
					Type = AreaNodeType.Article
				});
			}
		}
	}
}
