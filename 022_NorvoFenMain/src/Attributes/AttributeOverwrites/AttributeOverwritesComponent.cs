/*
 * Shows attribute rows in a modal grid and lets the user close it with a request to open the page
 * of the focused row. Each time parameters are set, the rows are reloaded from
 * AttributeOverwriteViewModelHelper and canGoto is recomputed, and focus changes recompute it as
 * well. Every close path runs through HidePopupCancel, and didOkOrCancel keeps that from happening
 * twice.
 */
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Attributes.AttributeOverwrites
{
	public sealed partial class AttributeOverwritesComponent : RalvenorComponentBase, IAsyncDisposable
	{
		[Inject] private MainFormContext Context { get; set; } = null!;

		private List<AttributeOverwriteViewModel>? attributes;
		private AttributeOverwriteViewModel? focusedRowDataItem;
		[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;
		private DxGrid grid = null!;

		private readonly AttributeOverwritesComponentResult modalResult = new()
		{
		};

		/// <summary>
		/// Set before the cancel is sent, so OnPopupClosed and DisposeAsync skip a second cancel
		/// once one has gone out.
		/// </summary>
		private bool didOkOrCancel;

		private bool canGoto;

		private void updateUi()
		{
			canGoto = focusedRowDataItem != null;
		}

		private async Task initiallyFill()
		{
			fillAttributesList();

			await Task.CompletedTask;
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			await initiallyFill();
			updateUi();
		}

		private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			focusedRowDataItem = e.DataItem as AttributeOverwriteViewModel;

			updateUi();
			InvokeAsync(StateHasChanged);
		}

		private void fillAttributesList()
		{
			attributes = AttributeOverwriteViewModelHelper.GetDataSource();
		}

		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync(modalResult);
		}

		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		private async Task GotoItem_Click(ToolbarItemClickEventArgs e)
		{
			// With no focused row nothing is sent and the modal stays open.
			if (focusedRowDataItem == null)
			{
				return;
			}

			// The chosen page id travels back inside the cancel result, not as an OK result.
			modalResult.WantGotoPageId = focusedRowDataItem.PageId;

			await HidePopupCancel();
		}

		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}
	}
}
