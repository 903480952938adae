/*
 * Cuts containers: after access checks on the first container's page and on each container, their
 * IDs go on the application clipboard with the copy flag cleared, and the command routing engine
 * is marked dirty.
 */
using System.Linq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.Main.Clipboard;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Main.ContentOperations.Container.Cut
{
	sealed class ContainerCutController
	{
		readonly IUpdateUI _owner;

		public ContainerCutController(IUpdateUI owner)
		{
			this._owner = owner;
		}

		public void CutContainers(WebContainer[] containers)
		{
			if (containers.Length > 0)
			{
				var webProject = containers[0].WebProject;

				// These using blocks are empty, so only the Check call and its disposal run; if
				// any check throws, the clipboard is never changed.
				using (webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, containers[0].Page))
				{
				}
				foreach (var container in containers)
					using (webProject.AccessControlCentral.Check(AccessOperation.Edit, container))
					{
					}
				ProducerClipboard.PutContainersOnClipboard(containers.Select(s => s.ID).ToIntCollection(), false);
				UICommandRoutingEngine.Current.NotifyStateDirty();
			}
		}
	}
}
