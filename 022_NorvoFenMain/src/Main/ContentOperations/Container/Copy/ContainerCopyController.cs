/*
 * Copies containers by putting their IDs on the application clipboard with the copy flag set, then
 * tells the command routing engine that its state is dirty.
 */
using System.Linq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.Main.Clipboard;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.Main.ContentOperations.Container.Copy
{
	sealed class ContainerCopyController
	{
		readonly IUpdateUI _owner;

		public ContainerCopyController(IUpdateUI owner)
		{
			this._owner = owner;
		}

		public void CopyContainers(WebContainer[] container)
		{
			// An empty array leaves the clipboard untouched.
			if (container.Length > 0)
			{
				ProducerClipboard.PutContainersOnClipboard(container.Select(s => s.ID).ToIntCollection(), true);
				UICommandRoutingEngine.Current.NotifyStateDirty();
			}
		}
	}
}
