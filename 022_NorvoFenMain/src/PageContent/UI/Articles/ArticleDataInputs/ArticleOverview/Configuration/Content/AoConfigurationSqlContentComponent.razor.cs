/*
 * Edits raw SQL WHERE and ORDER BY fragments for an article overview field, stored under keys
 * prefixed with the field definition's name. The fragments load from the model provider's values
 * on the first parameter set only, and GetValues writes them back. InsertExample fills both
 * fragments with a sample query built from live project data.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;

using System;
using System.Linq;
using System.Threading.Tasks;

using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.UI.Base;

using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration.Content;

public sealed partial class AoConfigurationSqlContentComponent : RalvenorComponentBase
{
	[Inject]
	private Shell.MainWindow.Context.MainFormContext Context { get; set; }

	private string sqlFilter { get; set; }
	private string sqlSort { get; set; }

	/// <summary>
	/// Stops later parameter sets from reloading stored text over the user's edits.
	/// </summary>
	private bool everInitialized;

	[Parameter]
	public ArticleSurfaceEditorModel Model { get; set; }

	[Parameter]
	public FieldCreationAndExchangeCombinedInformation Info { get; set; }

	[Parameter]
	public ArticleOverviewConfigurationComponentModel InternalModel { get; set; }

	private void initiallyFill()
	{
	}

	private void updateUi()
	{
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (!everInitialized)
		{
			everInitialized = true;
			this.initiallyFill();

			StringObjectDictionary values = this.Model?.Provider?.Values ?? new();
			this.SetValues(values);
		}

		this.updateUi();
	}

	public void CheckIsValid(ValidationMessageStore a)
	{
	}

	public void SaveChanges()
	{
	}

	public void GetValues(StringObjectDictionary valuesToWriteTo)
	{
		// With name "List", the keys become "ListSqlFilter" and "ListSqlSort".
		string name = this.Info?.FieldDefinition?.Name;
		// Query: "WHERE" statement
		valuesToWriteTo[$"{name}SqlFilter"] = this.sqlFilter;
		// Query: "ORDER BY" statement
		valuesToWriteTo[$"{name}SqlSort"] = this.sqlSort;
	}

	public void SetValues(StringObjectDictionary valuesToReadFrom)
	{
		string name = this.Info?.FieldDefinition?.Name;
		// Query: "WHERE" statement
		this.sqlFilter = valuesToReadFrom[$"{name}SqlFilter"].ToString(string.Empty);
		// Query: "ORDER BY" statement
		this.sqlSort = valuesToReadFrom[$"{name}SqlSort"].ToString(string.Empty);
	}

	/// <summary>
	/// Fills both fragments with a sample filter on creation date and two page IDs, plus a
	/// descending sort by name.
	/// </summary>
	private void InsertExample()
	{
		var project = MainHost.Instance.Project;
		// Ordering by fresh GUIDs shuffles the IDs, so each call picks two random existing pages.
		var allPageIds = project.PageManager
			.GetAllPageIDs(RuntimeBusinessLogic.Webbing.Pages.PageActiveMode.Active,
				RuntimeBusinessLogic.Webbing.Pages.PageDirtyMode.IncludeDirty,
				RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All)
			.OrderBy(_ => Guid.NewGuid())
			.ToList();
		// With fewer than two pages, the fixed IDs 6 and 209 are used for both.
		int page1 = (allPageIds.Count >= 2) ? allPageIds[0] : 6;
		int page2 = (allPageIds.Count >= 2) ? allPageIds[1] : 209;
		var now = DateTime.Now;
		// The cutoff is the first day of the current month at 23:59:59; for example, the 15th
		// gives the 1st at 23:59:59.
		var date = new DateTime(now.Year, now.Month, 1, 23, 59, 59);
		// If DataQuerier is null, the ?. chain yields null and the date part is concatenated as
		// empty text.
		sqlFilter =
			"[DateCreated] > " + project.DataQuerier?.FormatDateAndTime(date).Trim() + " " + Environment.NewLine
			+ $"AND ([PageID] = {page1} OR [PageID] = {page2})";

		sqlSort = "[Name] DESC";

		// Re-renders so the inputs show the inserted example.
		InvokeAsync(StateHasChanged);
	}
}
