/*
 * Adds a new page either below the selected page or below a project folder. Each method runs the
 * whole workflow inside an AddSubPages access check on the parent. It factors an unsaved page,
 * shows AddNewPageForm, and only on OK hands the saving steps to a background worker with a
 * progress display. Those steps are storing, template, default article and permission push.
 * Afterwards it updates the tree node for the new page and focuses the tree. Both methods share
 * the same worker steps and differ in how the parent is chosen and how the tree is refreshed.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection.Controls.Tree;
using NorvoFen.Main.Pages.Add;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Progress;

namespace NorvoFen.Main.Main.LeftPageSection.Operations.Add
{
	/// <summary>
	/// Controls workflows for adding pages and project folders to the page tree.
	/// </summary>
	public class MainTreeAddPageController
	{
		// Construction
		// =============================================
		
		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="MainTreeAddPageController"/> class.
		/// </summary>
		public MainTreeAddPageController(MainPageTreeUserControl owner)
		{
			this.owner = owner;
		}

		#endregion

		// Internals
		// =============================================

		#region Member fields

		private readonly MainPageTreeUserControl owner;

		#endregion

		// Public API
		// =============================================

		#region AddPageToPage()

		/// <summary>
		/// Shows the new page form and adds a new page, if the the OK pressed.
		/// </summary>
		public void AddPageToPage()
		{
			WebProject project = MainHost.Instance.Project;
			// The access scope covers the dialog, the background work and the tree update.
			using (project.AccessControlCentral.Check(PageAccessOperation.AddSubPages, owner.TreeView.SelectedPage))
			{
				WebPage parentPage = owner.TreeView.SelectedPage;
				// The new page is only built in memory here; in this method it is stored only by
				// the worker, so a cancelled dialog saves nothing.
				WebPage page = WebPageManager.FactorNewPage(parentPage);
				using (AddNewPageForm form = new AddNewPageForm())
				{
					form.ElementToEdit = page;
					form.AllowEmpty = false;

					DialogResult r = form.ShowDialog(owner.ParentForm);
					if (r == DialogResult.OK)
					{
						// Setup work in background (faster GUI refresh)
						var parms = new BackgroundWorkerLongProgressGuiParameters()
						{
							OwnerForm = owner.ParentForm,
							Worker = (a, b) =>
							{
								// The host culture is applied inside the worker before any work,
								// so code running there uses it.
								MainHost.Instance?.ApplyCulture();

								StoreInformation storeInfo = StoreInformation.All;

								// Optimierung! Oft liegt die neue Seite nicht ganz oben, dadurch dann aber die Reihen neu sortieren!!! Und dieses "neu-einsortieren" überlebt keine Optikmierung
								page.OrderPosition = project.PageManager.GetMaxChildPosition(parentPage) + 1;

								#region Insert the page

								// The page is stored first. The template, article and permission
								// steps that follow all operate on the stored page and share the
								// same StoreInformation.All.
								page.Store(storeInfo);

								#endregion

								#region Template-Controller (Classic-Like-Add-Method) + Wizard-Stuff

								var wv = new WebPageNewTemplateController(project);
								wv.AddTemplateToPage(storeInfo, page);

								#endregion

								#region Article-Controller (Classic-Like-Add-Method) + Wizard-Stuff

								var wvA = new WebPageNewArticleController(project);
								wvA.AddDefaultArticleToPage(storeInfo, page);

								#endregion

								#region Set right modification date and so on

								// Permissions are pushed down to the new page for the current
								// user, passing true and the shared store information.
								project.PageManager.PushSubPagePermissionDown(page, project.SettingsGeneral.CurrentUser, true, storeInfo);

								#endregion

								return Task.CompletedTask;
							}
						};
						// A worker error is rethrown on completion unless it is a cancellation, so
						// a user cancel ends quietly.
						parms.RunWorkerCompleted = (_, args) =>
						{
							if (args?.Error != null && !CancelHelper.IsOperationCanceledException(args.Error))
								throw args.Error;
						};
						// The progress display appears only if the work runs longer than the
						// default delay, and the user may cancel it.
						parms.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
						parms.Text = "Verarbeitung läuft…";
						parms.CancellationMode = BackgroundWorkerLongProgressCancellationMode.UserCanCancel;
						// The using block is empty, so the run consists only of what this object
						// does in its constructor and Dispose.
						using(var run = new BackgroundWorkerLongProgressGui(parms))
						{
						}

						#region Refresh the tree-component in gui mode (it's cheaper)

						// When CheckRefreshDynamicChildren returns true, the last child node is
						// selected, which matches the new page's end position. Otherwise a node
						// for the page is inserted under the selection and selected.
						bool isDynamic = owner.TreeView.CheckRefreshDynamicChildren(owner.TreeView.SelectedNode);
						if (isDynamic)
							owner.TreeView.SelectedNode = owner.TreeView.SelectedNode.LastNode;
						else
						{
							TreeListNode newNode = owner.TreeView.InsertChildPage(owner.TreeView.SelectedNode, page);
							owner.TreeView.SelectedNode = newNode;
						}

						#endregion

						// Focus returns to the tree so the new selection is active for keyboard
						// use.
						owner.TreeView.Focus();
					}
				}
			}
		}

		#endregion
		#region AddPageToProjectFolder()

		/// <summary>
		/// Shows the new page form and adds a new page, if the the OK pressed.
		/// </summary>
		public void AddPageToProjectFolder()
		{
			WebProject project = MainHost.Instance.Project;
			// In PageFolder root mode the parent is the project's first folder. Otherwise it is
			// the selected page when that page is itself a folder, else the selected page's
			// folder.
			WebProjectFolder projectFolder =
				owner.TreeView.RootMode != TreeMode.PageFolder
				? owner.TreeView.SelectedPage as WebProjectFolder ?? owner.TreeView.SelectedPage.ProjectFolder
				: project.PageManager.GetFirstProjectFolder();
			using (project.AccessControlCentral.Check(PageAccessOperation.AddSubPages, projectFolder))
			{
				WebPage page = WebPageManager.FactorNewPage(projectFolder);
				using (AddNewPageForm form = new AddNewPageForm())
				{
					form.ElementToEdit = page;
					form.AllowEmpty = false;

					DialogResult r = form.ShowDialog(owner.ParentForm);
					if (r == DialogResult.OK)
					{
						// Setup work in background (faster GUI refresh)
						var parms = new BackgroundWorkerLongProgressGuiParameters()
						{
							OwnerForm = owner.ParentForm,
							Worker = (a, b) =>
							{
								MainHost.Instance?.ApplyCulture();

								StoreInformation storeInfo = StoreInformation.All;

								// Optimierung! Oft liegt die neue Seite nicht ganz oben, dadurch dann aber die Reihen neu sortieren!!! Und dieses "neu-einsortieren" überlebt keine Optikmierung
								page.OrderPosition = project.PageManager.GetMaxChildPosition(projectFolder) + 1;

								#region Insert the page

								page.Store(storeInfo);

								#endregion

								#region Template-Controller (Classic-Like-Add-Method) + Wizard-Stuff

								var wv = new WebPageNewTemplateController(project);
								wv.AddTemplateToPage(storeInfo, page);

								#endregion

								#region Article-Controller (Classic-Like-Add-Method) + Wizard-Stuff

								var wvA = new WebPageNewArticleController(project);
								wvA.AddDefaultArticleToPage(storeInfo, page);

								#endregion

								#region Set right modification date and so on

								project.PageManager.PushSubPagePermissionDown(page, project.SettingsGeneral.CurrentUser, true, storeInfo);

								#endregion

								return Task.CompletedTask;
							}
						};
						parms.RunWorkerCompleted = (_, args) =>
						{
							if (args?.Error != null && !CancelHelper.IsOperationCanceledException(args.Error))
								throw args.Error;
						};
						parms.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
						parms.Text = "Verarbeitung läuft…";
						parms.CancellationMode = BackgroundWorkerLongProgressCancellationMode.UserCanCancel;
						using (var run = new BackgroundWorkerLongProgressGui(parms))
						{
						}

						#region Refresh the tree-component in gui mode (it's cheaper)

						// In PageFolder mode the node is inserted with no parent node. Otherwise
						// the same dynamic-children rule as for pages applies to the selected
						// node.
						if (owner.TreeView.RootMode == TreeMode.PageFolder)
						{
							TreeListNode inserted = owner.TreeView.InsertChildPage(null, page);
							owner.TreeView.SelectedNode = inserted;
						}
						else
						{
							bool isDynamic = owner.TreeView.CheckRefreshDynamicChildren(owner.TreeView.SelectedNode);
							if (isDynamic)
								owner.TreeView.SelectedNode = owner.TreeView.SelectedNode.LastNode;
							else
							{
								TreeListNode newNode = owner.TreeView.InsertChildPage(owner.TreeView.SelectedNode, page);
								owner.TreeView.SelectedNode = newNode;
							}
						}

						#endregion

						owner.TreeView.Focus();
					}
				}
			}
		}

		#endregion
	}
}
