/*
 * Blazor code-behind for editing a text column, derived from TabularDataColumnComponentBase; its
 * SaveChanges override completes immediately.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Columns;

public sealed partial class EditTextColumnComponent : TabularDataColumnComponentBase
{
	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Blazor creates the component through this constructor and injects Context only afterwards,
	/// so Context is still null here.
	/// </summary>
	public EditTextColumnComponent() { }

	///	<inheritdoc />
	public override async Task SaveChanges()
	{
		await Task.CompletedTask;
	}
}
