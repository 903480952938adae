/*
 * Hosts the global attributes modal, takes an optional InitialSearchText, and reports which page
 * the user wants to visit. OnNotifyShouldCloseAndGoto stores a page id in modalResult and then
 * cancels the modal, so the id goes back with the cancel. Closing the popup or disposing the
 * component also cancels, but didOkOrCancel lets only the first of these send the result.
 */
using System.Text.Json;
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Logging;
using NorvoFen.Main.Attributes.AttributeList;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Attributes.GlobalAttributes
{
	public sealed partial class GlobalAttributesComponent : RalvenorComponentBase, IAsyncDisposable
	{
		[Inject] private MainFormContext Context { get; set; } = null!;

		[Parameter] public string? InitialSearchText { get; set; }

		[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; } = null!;

		private readonly GlobalAttributesComponentResult modalResult = new();
		private bool didOkOrCancel;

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

		private async Task OnNotifyShouldCloseAndGoto(int wantGotoPageId)
		{
			modalResult.WantGotoPageId = wantGotoPageId;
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
