/*
 * Deletes containers after an optional Yes/No confirmation and a warning step about symlink
 * targets, and reports the outcome as a result object. ContainerDeleteInformation switches the
 * confirmation and the recycler notification, and both default to on. Each container may first be
 * announced to the recycler and is then deleted, in array order.
 */
using System.Linq;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.ContentOperations.Symlink.Delete;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Symlinks.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Main.ContentOperations.Container.Delete
{
	sealed class ContainerDeleteController
	{
		readonly IUpdateUI _owner;

		public ContainerDeleteController(IUpdateUI owner)
		{
			this._owner = owner;
		}

		public ContainerDeleteResultInformation DeleteContainers(WebContainer[] containers, ContainerDeleteInformation? info = null)
		{
			info ??= new ContainerDeleteInformation();
			// An empty array returns WasCanceled without showing anything.
			if (containers.Any())
			{
				// If MainHost.Instance is null, the comparison yields false, so this also returns
				// WasCanceled; the No button is the default, so pressing Enter cancels.
				if (info.WantConfirm && !(MainHost.Instance?.MessageBoxShow(new MyMessageBoxInformation()
				{
					Owner = (IWin32Window)_owner,
					Text = (containers.Length == 1)
						? "Möchten Sie den Container wirklich löschen?"
						: "Möchten Sie die Container wirklich löschen?",
					Caption = RuntimeBaseConfiguration.ApplicationTitle,
					Buttons = MessageBoxButtons.YesNo,
					Icon = MessageBoxIcon.Question,
					DefaultButton = MessageBoxDefaultButton.Button2,
				}.SetButtonText(DialogResult.Yes, "Container löschen")
					.SetButtonText(DialogResult.No, Resources.SR_Cancel)) == DialogResult.Yes))
				{
					return new ContainerDeleteResultInformation() { DeleteResult = ContainerDeleteResult.WasCanceled };
				}

				// Deletion proceeds only when the warner returns Continue; the symlink-target check is
				// passed as a delegate so the warner decides whether to run it.
				if (SymlinkDeleteTargetsWarner.CheckWarnDeleteTarget((IWin32Window)_owner, containers.Length, () => new ArticleSymlinkTargetChecker().DoesContainSymlinkTargetArticles(containers)) == SymlinkDeleteWarnResult.Continue)
				{
					containers.ForEach(container =>
					{
						if (info.WantRecycler)
						{
							// This notification has to come before Delete, because its name says
							// it concerns a container that is about to be deleted; each container
							// gets a notifier for its own project.
							new RecyclerItemDeletionNotifier(container.WebProject).NotifyAboutToDelete(container, true);
						}
						container.Delete();
					});

					return new ContainerDeleteResultInformation() { DeleteResult = ContainerDeleteResult.WasDeleted };
				}
				else
				{
					// Any warner result other than Continue yields None rather than WasCanceled,
					// so callers can tell it apart from a declined confirmation.
					return new ContainerDeleteResultInformation() { DeleteResult = ContainerDeleteResult.None };
				}
			}
			else
				return new ContainerDeleteResultInformation() { DeleteResult = ContainerDeleteResult.WasCanceled };
		}
	}

	/// <summary>
	/// Options for DeleteContainers; when none are passed, a fresh instance with both flags true is
	/// used.
	/// </summary>
	sealed class ContainerDeleteInformation
	{
		public bool WantConfirm { get; set; } = true;
		public bool WantRecycler { get; set; } = true;
	}

	sealed class ContainerDeleteResultInformation
	{
		public ContainerDeleteResult DeleteResult { get; set; }
	}
}
