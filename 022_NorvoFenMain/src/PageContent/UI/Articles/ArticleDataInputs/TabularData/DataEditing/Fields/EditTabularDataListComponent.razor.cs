/*
 * Editor for a list-type cell that offers a column's list values in a combo box. On the first
 * parameter set it builds the item list once from the column's list values. After the first render
 * it focuses the combo box when the base class asks for focus.
 */
using DevExpress.Blazor;
using DevExpress.Blazor.Base;

using Microsoft.AspNetCore.Components;

using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Fields;

public sealed partial class EditTabularDataListComponent : TabularDataEditingComponentBase {
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Combo box items; each list value becomes both the shown name and the stored value.
	/// </summary>
	private List<ListItemDataModel> dataItems = [];
	/// <summary>
	/// Set once the items are built, so later parameter updates keep the same list.
	/// </summary>
	private bool everFilled;

	private sealed class ListItemDataModel {
		public string Name { get; set; } = null!;
		public string Value { get; set; } = null!;
	}

	/// <inheritdoc />
	protected override async Task OnParametersSetAsync() {
		if (!everFilled) {
			everFilled = true;
			dataItems = [.. Column.GetListValues().Select(item => new ListItemDataModel { Name = item, Value = item })];
		}

		await base.OnParametersSetAsync();
	}

	private DxComboBox<ListItemDataModel, string>? component;

	/// <inheritdoc />
	protected override async Task OnAfterRenderAsync(bool firstRender) {
		await base.OnAfterRenderAsync(firstRender);

		// Focus happens only on the first render; the null check skips it when no combo box
		// reference has been captured.
		if (firstRender && WantFocus && component is not null) {
			await component.FocusAsync();
		}
	}
}
