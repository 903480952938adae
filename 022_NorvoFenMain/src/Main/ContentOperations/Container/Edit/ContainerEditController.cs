/*
 * Opens the container properties dialog when a container may be edited, and refreshes the owning
 * article list when the dialog ends with OK. CanEditContainer decides whether a container can be
 * edited from its article style or from the CSS and container options of the project layout,
 * optionally followed by an access check. The private dialog routine reuses it and shows an
 * information box when editing is not allowed.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.Main.PageContent.Containers;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.Main.PageContent.ColumnView.Implementation;

namespace NorvoFen.Main.Main.ContentOperations.Container.Edit
{
	sealed class ContainerEditController
	{
		readonly IUpdateUI _owner;

		public ContainerEditController(IUpdateUI owner)
		{
			this._owner = owner;
		}

		#region Public Methods

		/// <summary>
		/// Handles UI-wise the commands container properties, and double-click container in nav-tree.
		/// </summary>
		/// <param name="container"></param>
		/// <param name="paragraph">Optional, only set if double-clicked container in nav-tree.</param>
		/// <returns>Whether container could be edited.</returns>
		public async Task<bool> EditContainer(WebContainer container, WebParagraph paragraph)
		{
			var result = (await doEditContainer(container, checkAcl: true) == DialogResult.OK);
			// After OK, only an owner that is an AreaArticleListUserControl is refilled; other
			// owners rely on the returned value alone.
			if (result)
			{
				(this._owner as AreaArticleListUserControl)?.Refill(null, true);
			}
			return result;
		}

		public static bool CanEditContainer(WebContainer container, bool checkAcl)
		{
			if (container == null)
				return false;
			// True when the container has an article style, or when the layout allows paragraph
			// CSS, container CSS or containers; with no style and no layout the result is false.
			var result =
				container.ArticleStyle != null ||
				(container?.WebProject.GetLayout(false) is { } layout
					&& (layout.Configuration.CanParagraphCss || layout.Configuration.CanContainerCss || layout.Configuration.CanContainer));
			if (result && checkAcl)
				result = MainHost.Instance.Project.AccessControlCentral.Can(AccessOperation.Edit, container);
			return result;
		}

		static async Task<DialogResult> doEditContainer(WebContainer container, bool checkAcl)
		{
			if (CanEditContainer(container, checkAcl))
			{
				using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, container?.Page))
				{
					var owner = MainHost.GetIntelligentActiveForm();
					using (var form = new NorvoFen.Main.PageContent.Containers.ContainerEditForm())
					{
						await form.Initialize(container);
						return form.DoShowDialog(owner);
					}
				}
			}
			// Reached when editing is refused; no dialog opens, and Cancel makes EditContainer
			// return false.
			MainHost.Instance?.MessageBoxShow(MainHost.GetIntelligentActiveForm()!, "Diese Reihe kann nicht bearbeitet werden.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			return DialogResult.Cancel;
		}

		#endregion
	}
}
