/*
 * Toggles the active or the visible flag of the page selected in the owner's tree. Each method
 * runs inside the scope returned by an edit access check for that page. It stores the page and
 * refreshes its tree node, then routes a build command for that page onto the owner's UI thread.
 */
using System;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Main.LeftPageSection.Controls.Tree;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Activate
{
	internal sealed class MainTreeActivatePageController
	{
		// Construction
		// =============================================

		public MainTreeActivatePageController(MainPageTreeUserControl owner)
		{
			this.owner = owner;
		}

		// Internals
		// =============================================

		#region Member fields

		private readonly MainPageTreeUserControl owner;

		#endregion

		// Public API
		// =============================================

		#region TogglePageActiveState()

		/// <summary>
		/// Toggles the active flag of the selected page.
		/// </summary>
		public void TogglePageActiveState()
		{
			// The check is made for the selected page, and all changes and the rebuild request
			// happen before its scope is disposed.
			using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, owner.TreeView.SelectedPage))
			{
				WebPage page = owner.TreeView.SelectedPage;
				if (page.IsActive)
				{
					page.IsActive = false;
					page.Store();
				}
				else
				{
					// Activating also resets ActiveBegin and ActiveEnd to DateTime.MinValue, while
					// deactivating leaves both dates untouched.
					page.IsActive = true;
					page.ActiveBegin = DateTime.MinValue;
					page.ActiveEnd = DateTime.MinValue;
					page.Store();
				}
				// The node is refreshed from the stored page before the build is requested, so the
				// tree reflects the new flag first.
				owner.TreeView.UpdateChildPage(owner.TreeView.SelectedNode, page);
				// The page is passed to BuildWebsiteCurrentPage under the "page" key, and the
				// command is dispatched through the owner control's UI thread.
				FormHelper.InvokeOnUiThread(owner, () => UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage, new UICommandArgs().SetValue("page", page)));
			}
		}

		#endregion
		#region TogglePageVisibleState()

		/// <summary>
		/// Toggles the visible flag of the selected page.
		/// </summary>
		public void TogglePageVisibleState()
		{
			using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, owner.TreeView.SelectedPage))
			{
				WebPage page = owner.TreeView.SelectedPage;
				// Visibility is a plain flip, with no date handling, unlike the active flag.
				page.IsVisible = ! page.IsVisible;
				page.Store();
				owner.TreeView.UpdateChildPage(owner.TreeView.SelectedNode, page);
				FormHelper.InvokeOnUiThread(owner, () => UICommandRoutingEngine.Current.ExecuteCommand(AppCommandTypes.BuildWebsiteCurrentPage, new UICommandArgs().SetValue("page", page)));
			}
		}

		#endregion
	}
}
