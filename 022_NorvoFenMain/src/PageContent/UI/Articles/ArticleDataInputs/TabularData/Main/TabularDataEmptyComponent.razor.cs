/*
 * Placeholder shown for an empty table, with an optional action that asks the parent to add
 * columns.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Main;

public sealed partial class TabularDataEmptyComponent : RalvenorComponentBase {
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// Defaults to showing the add columns action unless the parent turns it off.
	/// </summary>
	[Parameter]
	public bool ShowAddColumnsAction { get; set; } = true;

	[Parameter]
	public EventCallback WantAddColumns { get; set; }
	/// <summary>
	/// Forwards the request to the parent's callback; with no callback bound, invoking it does
	/// nothing.
	/// </summary>
	private async Task OnWantAddColumns() {
		await WantAddColumns.InvokeAsync();
	}
}
