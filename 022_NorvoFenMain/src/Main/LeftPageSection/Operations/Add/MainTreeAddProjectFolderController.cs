/*
 * Creates a new project folder. It first checks the licence limit on project folders and then
 * Create access on the selected page. Inside that scope it factors a folder, shows the edit dialog
 * and, on OK, stores it at the end position. It then updates the tree, invalidates the host and
 * query caches, and refreshes the owner's UI.
 */
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.LicensingV16;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection.Controls.Tree;
using NorvoFen.Main.Pages.ProjectFolder;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Add
{
	internal sealed class MainTreeAddProjectFolderController
	{
		// Construction
		// =============================================

		public MainTreeAddProjectFolderController(MainPageTreeUserControl owner)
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

		#region AddProjectFolder()

		public void AddProjectFolder()
		{
			// The licence limit is checked before the access check and before any dialog opens.
			LicenseManager.Instance.CheckFeatureLimit(FeatureTypes.NumberOfProjectFolders);

			WebProject project = MainHost.Instance.Project;
			using (project.AccessControlCentral.Check(AccessOperation.Create, owner.TreeView.SelectedPage))
			{
				// The folder count is read before the new folder exists and decides later how the
				// tree is updated.
				int oldCount = project.PageManager.ProjectFolderCount();

				WebProjectFolder projectFolder = project.PageManager.FactorNewProjectFolder();
				using (var dialog = new ProjectFolderEditForm())
				{
					dialog.SetElementToEdit(projectFolder);
					DialogResult r = dialog.ShowDialog(owner.ParentForm);
					if (r == DialogResult.OK)
					{
						// The no-argument GetMaxChildPosition is used, so the folder goes after
						// the last position it returns. Example: a maximum of 4 gives position 5.
						projectFolder.OrderPosition = project.PageManager.GetMaxChildPosition() + 1;
						projectFolder.Store();

						// With zero or one folder before (for example 1 before, 2 now), the whole
						// tree is refilled. With more, only one node is inserted with no parent
						// and selected.
						if (oldCount <= 1)
						{
							owner.TreeView.Refill();
						}
						else
						{
							TreeListNode newNode = owner.TreeView.InsertChildPage(null, projectFolder);
							owner.TreeView.SelectedNode = newNode;
						}

						// Both caches are invalidated after storing. The query cache is cleared
						// only when the querier and its cache manager exist, and the owner's UI is
						// refreshed last.
						MainHost.Instance.MemCacheManager.InvalidateData();
						project.DataQuerier?.CacheManager?.InvalidateData();
						owner.PerformUpdateUI();
					}
				}
			}
		}

		#endregion
	}
}
