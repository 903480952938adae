/*
 * A Blazor component that holds a list of selected pages as a two-way bound parameter and lets the
 * user change it through a modal edit dialog. The Pages setter compares the old and new lists by
 * their JSON content and raises PagesChanged only when they differ. ShowModal passes the current
 * list to the dialog and assigns the confirmed result back through that setter. A static helper
 * opens the same dialog from the WinForms side by sending an action to the main form's
 * communication channel, and returns the chosen list, or null.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit.Content;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection
{
	public sealed partial class MultiplePageSelectionComponent : RalvenorComponentBase
	{
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		[Parameter]
		public List<SelectedPageInListViewModel>? Pages
		{
			get
			{
				return this.pages;
			}
			set
			{
				// Lists are compared by serialized content rather than by reference, so assigning
				// a new list with the same pages raises no change event.
				if (NorvoFenJsonHelper.EqualsAsJson(this.pages, value) == false)
				{
					this.pages = value;
					// The callback is started but not awaited, so the setter returns before the
					// parent has handled the change.
					this.PagesChanged.InvokeAsync(this.pages);
				}
			}
		}

		[Parameter]
		public EventCallback<List<SelectedPageInListViewModel>> PagesChanged { get; set; }

		private async Task ShowModal()
		{
			// A null Pages list is passed to the dialog as an empty list.
			ModalResult result = await MultiplePageSelectionEditComponentHelper.ShowMultiplePageSelectionEditComponent(
				this.Modal,
				this.Pages ?? []
			);

			// A cancelled dialog, or a confirmed one without data, leaves Pages unchanged.
			if (result.Confirmed)
			{
				MultiplePageSelectionEditComponentResult modalResult = result.GetData<MultiplePageSelectionEditComponentResult>();
				if (modalResult != null)
				{
					// This assignment goes through the setter, so PagesChanged fires only if the
					// confirmed pages differ from the current ones.
					this.Pages = modalResult.Pages.ToList();
				}
			}
		}

		private List<SelectedPageInListViewModel>? pages = null;
	}
}

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection
{
	internal static class MultiplePageSelectionComponentWinFormsHelper
	{
		public static async Task<List<SelectedPageInListViewModel>?> ShowMultiplePageSelectionEditComponentFromWinFormsIntelli(IEnumerable<SelectedPageInListViewModel> pages, string description = "Mehrere Seiten auswählen.")
		{
			// With no application context or no main form, the dialog is not shown and null is
			// returned.
			MainShellForm? form = AppHost.MainHost.Instance.ApplicationContext?.MainForm;
			if (form == null)
			{
				return null;
			}

			// Set from inside the action below and read after the awaited invocation; it stays
			// null unless the dialog was confirmed.
			List<SelectedPageInListViewModel>? result = null;
			await form.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
				new()
				{
					Description = description,
					Action = async (main) =>
					{
						ModalResult result1 = await MultiplePageSelectionEditComponentHelper.ShowMultiplePageSelectionEditComponent(
							main.Modal,
							pages ?? []
						);

						if (result1.Confirmed)
						{
							// A confirmed dialog without result data yields an empty list, so
							// callers can tell it apart from null, which means cancelled or not
							// shown.
							result = result1.GetData<MultiplePageSelectionEditComponentResult>()?.Pages.ToList() ?? [];
						}
					},
				}
			);

			return result;
		}
	}
}
