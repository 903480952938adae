using System;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Activate
{
	/// <summary>
	/// Controller for toggling the active and visible state of a page in the tree.
	/// </summary>
	internal sealed class MainTreeActivatePageController
	{
		private MainFormContext owner;
		private PageTree pageTree;

		/// <summary>
		/// Ctor for setting owner and (could be null) pageTree.
		/// </summary>
		public MainTreeActivatePageController(MainFormContext owner, PageTree pageTree)
		{
			this.owner = owner;
			this.pageTree = pageTree;
		}
		
		/// <summary>
		/// Toggle the page active/inactive state and update the tree and command routing.
		/// </summary>
		public void TogglePageActiveState()
		{
			// The selection may be empty; the access check runs with a null page before the null
			// test below throws.
			WebPage? page = owner.PagesAndPreview.TreeSelectionInformation?.Page;
			using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, page))
			{
				if (page == null)
				{
					throw new Exception("A page must be selected.");
				}
				
				// Compared with true so that any other value of IsActive, including null if the
				// property is nullable, switches the page to active.
				if (page.IsActive == true)
				{
					page.IsActive = false;
				}
				else
				{
					page.IsActive = true;
					// Activating also resets ActiveBegin and ActiveEnd to DateTime.MinValue, so a
					// page that was switched on by hand is not bounded by an earlier time window.
					page.ActiveBegin = DateTime.MinValue;
					page.ActiveEnd = DateTime.MinValue;
				}
				page.Store();
				
				// The tree refresh and preview run later on the idle queue, after Store has
				// persisted the change; the page is captured by the closure.
				MainHost.Instance.IdleQueueProcessor.AddAsync($"Seite #{page.ID} '{page.TitleOrName}' im Baum aktualisieren.", async () =>
				{
					// The tree was allowed to be null in the constructor; the preview still
					// updates without it.
					if (pageTree != null)
					{
						await pageTree.UpdateChildPage(page, PageTree.UpdateKind.FromActivate);
					}

					UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
					    AppCommandTypes.ShowPageInPreview,
					    new UICommandArgs()
					        .SetValue("page", page)
					    );
				});
			}
		}
		
		/// <summary>
		/// Toggle the page visible/invisible state and update the tree and command routing.
		/// </summary>
		public void TogglePageVisibleState()
		{
			WebPage? page = owner.PagesAndPreview.TreeSelectionInformation?.Page;
			using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, page))
			{
				if (page == null)
				{
					throw new Exception("A page must be selected.");
				}
				
				if (page.IsVisible == true)
				{
					page.IsVisible = false;
				}
				else
				{
					page.IsVisible = true;
				}
				page.Store();
				
				MainHost.Instance.IdleQueueProcessor.AddAsync($"Seite #{page.ID} '{page.TitleOrName}' im Baum aktualisieren.", async () =>
				{
					if (pageTree != null)
					{
						// Uses the same update kind as the activate toggle, so the tree treats a
						// visibility change like an activation change.
						await pageTree.UpdateChildPage(page, PageTree.UpdateKind.FromActivate);
					}

					UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
					    AppCommandTypes.ShowPageInPreview,
					    new UICommandArgs()
					        .SetValue("page", page)
					    );
				});
			}
		}
		
	}
}
