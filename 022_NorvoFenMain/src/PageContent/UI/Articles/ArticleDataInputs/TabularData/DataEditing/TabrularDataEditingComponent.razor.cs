/*
 * Extension method that opens the row editing dialog as a Blazored modal, passing the columns and
 * the row, and returns its modal result.
 */
using Blazored.Modal;
using Blazored.Modal.Services;

using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing;

public static class TabularDataEditingComponentHelper {
	public static async Task<ModalResult> ShowTabularDataEditingComponent(
		this IModalService modal,
		List<TabularDataColumnModel> columns,
		List<TabularDataCellModel> row
	) {
		// The whole show-and-wait runs inside the guard's call.
		return await ModalRefCountGuard.GuardCallAsync(
			async () => {
				// The custom layout lets the component draw its own RalvenorDxPopup; the empty title is
				// therefore not shown.
				var options = new ModalOptions { UseCustomLayout = true };
				// These keys must match the parameter property names Columns and Row on the
				// editing component.
				var m = new ModalParameters {
					{ "Columns", columns },
					{ "Row", row }
				};
				var formModal = modal.Show<TabularDataEditingComponent>(string.Empty, m, options);
				// Completes when the dialog closes, by OK or by cancel.
				var result = await formModal.Result;
				return result;
			}
		);
	}
}
