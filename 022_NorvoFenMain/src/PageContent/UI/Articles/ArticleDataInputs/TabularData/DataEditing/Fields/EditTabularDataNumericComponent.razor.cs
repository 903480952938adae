/*
 * Editor for a numeric cell using an integer spin edit, focused after the first render when the
 * base class asks for focus.
 */
using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;

using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Fields;

public sealed partial class EditTabularDataNumericComponent : TabularDataEditingComponentBase {
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private DxSpinEdit<int>? component;
	
	/// <inheritdoc />
	protected override async Task OnAfterRenderAsync(bool firstRender) {
		await base.OnAfterRenderAsync(firstRender);

		// Runs only on the first render and skips focusing when the spin edit reference is still
		// null.
		if (firstRender && WantFocus && component is not null) {
			await component.FocusAsync();
		}
	}
}
