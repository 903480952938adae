/*
 * Editor for a date cell of a tabular data row; it only gets the main form context injected.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Fields;

public sealed partial class EditTabularDataDateComponent : TabularDataEditingComponentBase {
	[Inject]
	private MainFormContext Context { get; set; } = null!;
}
