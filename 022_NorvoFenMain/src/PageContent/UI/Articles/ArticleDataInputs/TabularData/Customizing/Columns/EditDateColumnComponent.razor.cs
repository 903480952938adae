/*
 * Code-behind for a column editor that injects the main form context; SaveChanges finishes at once
 * without changing anything.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Columns;

public sealed partial class EditDateColumnComponent: TabularDataColumnComponentBase
{
	public override async Task SaveChanges()
	{
		await Task.CompletedTask;
	}

	[Inject]
	private MainFormContext Context { get; set; }
}
