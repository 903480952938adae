/*
 * Opens the hyperlink-check wizard and, when the user asks to go to a found article, moves the
 * tree to it. A persisted setting chooses between the modal Blazor component and an older Windows
 * Forms wizard. Both paths end the same way, handing a page ID and an article ID to
 * MauiTreeGotoController with the type Article.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using System.Threading.Tasks;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Main.BusinessLogic;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools.HyperLinkChecking;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking
{
	internal static class CheckHyperLinksWizardComponentHelper
	{
		/// <summary>
		/// Read from persisted storage and converted on each access, so a changed stored value
		/// takes effect the next time Show runs.
		/// </summary>
		private static bool useNewMethod
		{
			get
			{
				var strValue = PersistanceHelper.RestoreValue("hyperLinkChecking.useNewMethod");
				return ConvertHelper.ToBoolean(strValue);
			}
		}

		private static async Task<ModalResult> ShowCheckHyperLinkWizardComponent(this IModalService modal)
		{
			// The dialog runs wrapped in ModalRefCountGuard, and awaiting dialog.Result means the
			// returned task completes only once the modal is closed.
			var modalResult = await ModalRefCountGuard.GuardCallAsync(async () =>
			{
				ModalOptions options = new ModalOptions()
				{
					UseCustomLayout = true,
				};

				ModalParameters parameters = new ModalParameters();

				var dialog = modal.Show<CheckHyperLinksWizardComponent>(string.Empty, parameters, options);

				var result = await dialog.Result;

				return result;
			});

			return modalResult;
		}

		public static async Task Show(IModalService modal)
		{
			if (useNewMethod)
			{
				ModalResult? modalResult = null;

				modalResult = await ShowCheckHyperLinkWizardComponent(modal);

				var result = modalResult.GetData<CheckHyperLinksWizardComponentResult>();

				// The null-conditional test ends without navigation when no result came back or
				// WantGoto is false.
				if (result?.WantGoto == true)
				{
					MauiTreeGotoController.Goto(new()
					{
						PageID = result.PageID,
						ID = result.ArticleID,
						Type = AreaNodeType.Article
					});
				}
			}
			else
			{
				using (CheckHyperlinksSkinnedWizardForm wiz = new CheckHyperlinksSkinnedWizardForm())
				{
					// The older wizard signals a goto request by closing with DialogResult.Abort;
					// any other dialog result just closes it.
					if (wiz.ShowDialog(MainHost.GetIntelligentActiveForm()) == System.Windows.Forms.DialogResult.Abort)
					{
						MauiTreeGotoController.Goto(new()
						{
							PageID = wiz.PageID,
							ID = wiz.ArticleID,
							Type = AreaNodeType.Article
						});
					}
				}
			}
		}
	}
}
