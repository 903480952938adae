/*
 * Edits a string field as a multi-select checked list box. On each parameter set, the field
 * definition's value pairs are rebuilt into list items. The stored string holds the selected
 * items' values joined by the definition's separator. The selectedItemsEnumerable getter splits
 * the current string and keeps the items whose value appears in it. Its setter joins the chosen
 * items back together and writes through Value, which reports the change via ValueChanged. The
 * list box reads and writes its selection only through that property.
 */
using System.Linq.Expressions;
using DevExpress.Blazor;
using DevExpress.Data;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

/// <summary>
/// Represents a component that contains the fields for editing a <see cref="string"/> value.
/// </summary>
public sealed partial class CheckedListBoxDataInputComponent : DataInputComponentBase
{
	[Inject]
	MainFormContext Context { get; set; }

	/// <summary>
	/// Gets or sets the value from/to the cascaded <see cref="FormDataSource"/> component.
	/// </summary>
	[Parameter]
	public string Value { get => this.GetCoreValue<string>(); set => this.SetCoreValue<string>(value, ValueChanged); }

	/// <summary>
	/// Gets or sets the callback that updates the <see cref="Value"/> property value.
	/// </summary>
	[Parameter]
	public EventCallback<string> ValueChanged { get; set; }

	private WebStyleFieldDefinitionCheckedList RealFieldDefinition => (WebStyleFieldDefinitionCheckedList)Info?.FieldDefinition;

	private List<ItemDataModel> dataItems = new();

	protected override Task OnParametersSetAsync()
	{
		// Each tuple's first element becomes the shown name and its second the stored value; a
		// null definition gives an empty list.
		dataItems = RealFieldDefinition?.Values
		.Select(value => new ItemDataModel { Name = value.Item1, Value = value.Item2 })
		.ToList() ?? new List<ItemDataModel>();

		return base.OnParametersSetAsync();
	}

	private IEnumerable<ItemDataModel> selectedItemsEnumerable
	{
		get
		{
			List<ItemDataModel> result = [];

			// Example: with separator ";" and Value "a;c", the items whose values are a and c are
			// returned in dataItems order, not string order; a null Value gives an empty
			// selection.
			string[] valueSplit = Value?.Split(RealFieldDefinition?.Separator);

			if (valueSplit != null)
			{
				foreach (var item in dataItems)
				{
					if (valueSplit.Contains(item.Value))
					{
						result.Add(item);
					}
				}
			}
			return result;
		}
		set
		{
			// An empty selection is stored as null, not as an empty string.
			if (value.None())
			{
				Value = null;
				return;
			}

			var list = value.Select(item => item.Value).ToList();
			// Joined in the order the list box supplies, so the values a and c with ";" give
			// "a;c".
			Value = string.Join(RealFieldDefinition?.Separator, list);
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxListBox<ItemDataModel, ItemDataModel>>(0);
		builder.AddComponentParameter(1, "Data", dataItems);
		builder.AddComponentParameter(2, "TextFieldName", "Name");
		builder.AddComponentParameter(4, "CssClass", "");
		builder.AddComponentParameter(5, "SelectionMode", ListBoxSelectionMode.Multiple);
		builder.AddComponentParameter(6, "ShowCheckboxes", true);
		// The getter returns instances taken from dataItems, the same objects passed as Data;
		// ItemDataModel defines no equality of its own, so they compare only by reference.
		builder.AddComponentParameter(7, "Values", selectedItemsEnumerable);
		builder.AddComponentParameter(8, "ValuesChanged", EventCallback.Factory.Create<IEnumerable<ItemDataModel>>(this, newValues => selectedItemsEnumerable = newValues));
		builder.AddComponentParameter(9, "ValuesExpression", (Expression<Func<IEnumerable<ItemDataModel>>>)(() => selectedItemsEnumerable));
		builder.AddComponentParameter(10, "EmptyDataAreaTemplate", (RenderFragment<ListBoxEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
		{
			emptyBuilder.OpenElement(0, "span");
			emptyBuilder.AddContent(1, DxListBoxHelper.GetEmptyDataAreaMessage(emptyContext));
			emptyBuilder.CloseElement();
		}));
		builder.CloseComponent();
	}

	/// <summary>
	/// Name is the text shown via TextFieldName; Value is the piece written into the joined string.
	/// </summary>
	private sealed class ItemDataModel
	{
		public string Name { get; init; }
		public string Value { get; init; }
	}
}
