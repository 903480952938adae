/*
 * Keeps the sort choice for an article overview field: the property to sort by and the direction.
 * On the first parameter set it reads these from the model provider's values, and GetValues writes
 * them back. Both directions use keys prefixed with the field definition's name, so several fields
 * can share one dictionary. dataItems supplies the selectable properties with localized labels.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using DevExpress.Blazor;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.UI.Base;

using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration.Content;

public sealed partial class AoConfigurationSortingContentComponent : RalvenorComponentBase
{
	[Inject]
	private Shell.MainWindow.Context.MainFormContext Context { get; set; }
	/// <summary>
	/// Defaults are the creation date, descending; SetValues restores the same pair when stored
	/// values are empty.
	/// </summary>
	private InsensitiveString sortArticlesBy { get; set; } = nameof(Property.DateCreated);
	private SortOrder sortArticlesOrder { get; set; } = SortOrder.Descending;

	private List<ItemDataModel> dataItems = new();

	/// <summary>
	/// Makes sure stored values load only once, so later parameter updates do not overwrite what
	/// the user has chosen since.
	/// </summary>
	private bool everInitialized;

	[Parameter]
	public ArticleSurfaceEditorModel Model { get; set; }

	[Parameter]
	public FieldCreationAndExchangeCombinedInformation Info { get; set; }

	[Parameter]
	public ArticleOverviewConfigurationComponentModel InternalModel { get; set; }

	private sealed class ItemDataModel
	{
		public required string Name { get; init; }

		public required InsensitiveString Value { get; init; }
	}

	private enum SortOrder
	{
		Ascending,
		Descending
	}

	/// <summary>
	/// Each Value is the string stored under the SortField key, so it must match what SetValues
	/// reads back.
	/// </summary>
	private void initiallyFill()
	{
		dataItems = new()
		{
			new()
			{
				Name = Properties.Resources.CreationDate,
				Value = nameof(Property.DateCreated)
			},
			new()
			{
				Name = Properties.Resources.Name,
				Value = nameof(Property.Name)
			},
			new()
			{
				Name = Properties.Resources.Position,
				Value = nameof(Property.Position)
			},
			new()
			{
				Name = Properties.Resources.Creator,
				Value = nameof(Property.Creator)
			}
		};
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

			// If the model or its provider is missing, SetValues reads an empty dictionary instead
			// of failing on null.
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
		// A name of "Teaser" gives the keys "TeaserSortField" and "TeaserSortDescending"; a null
		// name gives plain "SortField".
		string name = this.Info?.FieldDefinition?.Name;
		// How the artices should be sorted
		valuesToWriteTo[$"{name}SortField"] = this.sortArticlesBy?.Value;
		// The direction is stored as a boolean rather than as the private enum.
		valuesToWriteTo[$"{name}SortDescending"] = this.sortArticlesOrder == SortOrder.Descending;
	}

	public void SetValues(StringObjectDictionary valuesToReadFrom)
	{
		string name = this.Info?.FieldDefinition?.Name;

		// How the artices should be sorted
		this.sortArticlesBy = (InsensitiveString)(valuesToReadFrom[$"{name}SortField"].ToString(string.Empty) ?? string.Empty);
		// An empty stored field falls back to the creation date, so the sort property is never
		// empty.
		if (string.IsNullOrEmpty((string)this.sortArticlesBy))
		{
			this.sortArticlesBy = nameof(Property.DateCreated);
		}

		// Passes true as the fallback, which matches the descending default.
		bool isDescending = valuesToReadFrom[$"{name}SortDescending"].ToBoolean(true);
		this.sortArticlesOrder = isDescending ? SortOrder.Descending : SortOrder.Ascending;

		// Schedules a re-render on the component's dispatcher, because this public method can be
		// called outside the render cycle.
		InvokeAsync(StateHasChanged);
	}
}
