/*
 * Shows the link-check results in a grid whose toolbar offers Gehe zu and Details, and can swap
 * the grid for a text view of one item's details. Focusing a row stores it both locally and as
 * Model.SelectedItem, and updateUi then enables both toolbar buttons. Gehe zu only raises
 * WantGoTo, leaving navigation to the parent, which can read Model.SelectedItem. Details copies
 * the selected item's FullDescriptionIntelligent into the details view, which stays until
 * CloseDetails or Reset clears it.
 */
using System.Threading.Tasks;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking.Content
{
	public sealed class CheckHyperLinksWizardFinishedResultsComponent : RalvenorComponentBase
	{
		private bool _modelFilled = false;
		private bool _insideUpdateUi = false;

		/// <summary>
		/// The last focused grid row; while it is null both toolbar buttons stay disabled.
		/// </summary>
		private CheckHyperLinksResultItemViewModel? focusedRowDataItem = null;
		private DxGrid grid;

		private bool canGoto = false;
		private bool canShowDetails = false;

		/// <summary>
		/// When true, BuildRenderTree draws only the details text and a back button, leaving the
		/// grid out.
		/// </summary>
		private bool isDetailDisplayed = false;

		private string? details;

		[Inject]
		private MainFormContext Context { get; set; } = default!;

		[Parameter]
		public CheckHyperLinksWizardComponentModel Model { get; set; } = default!;

		[Parameter]
		public EventCallback NeedUpdateUi { get; set; }

		[Parameter]
		public EventCallback WantGoTo { get; set; }

		private void updateUi()
		{
			if (_insideUpdateUi)
				return;

			_insideUpdateUi = true;

			try
			{
				// Both buttons depend only on whether a row is focused; these flags feed the
				// Enabled parameters of the toolbar items on the next render.
				canGoto = focusedRowDataItem != null;
				canShowDetails = focusedRowDataItem != null;

				NeedUpdateUi.InvokeAsync();
			}
			finally
			{
				_insideUpdateUi = false;
			}
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			checkFillModel();
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (firstRender)
				updateUi();
		}

		private void checkFillModel()
		{
			if (Model == null)
				return;

			if (_modelFilled)
				return;

			_modelFilled = true;
		}

		private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
		{
			// The as-cast gives null for a null data item or one of another type, which disables
			// both buttons again.
			focusedRowDataItem = e.DataItem as CheckHyperLinksResultItemViewModel;

			if (Model != null)
				Model.SelectedItem = focusedRowDataItem;

			updateUi();
			// A render is requested here because the toolbar items read canGoto and canShowDetails
			// only while rendering.
			InvokeAsync(StateHasChanged);
		}

		private void Goto_Click()
		{
			WantGoTo.InvokeAsync();
		}

		private void ShowDetails_Click()
		{
			// The details view opens only for a selected item; without one the click is ignored.
			if (Model?.SelectedItem != null)
			{
				details = Model.SelectedItem.FullDescriptionIntelligent;
				isDetailDisplayed = true;

				updateUi();
				InvokeAsync(StateHasChanged);
			}
		}

		/// <summary>
		/// Callable from outside to leave the details view; unlike CloseDetails it neither calls
		/// updateUi nor requests a render, so the change shows on the next render.
		/// </summary>
		public void Reset()
		{
			isDetailDisplayed = false;
			details = null;
		}

		private void CloseDetails()
		{
			isDetailDisplayed = false;
			details = null;

			updateUi();
			InvokeAsync(StateHasChanged);
		}

		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers 0 to 9 belong to the details layout and 10 onward to the grid
			// layout, so the two branches never share numbers; the early return keeps the grid out
			// while details are shown.
			if (isDetailDisplayed)
			{
				builder.OpenElement(0, "div");

				builder.OpenElement(1, "div");
				builder.AddContent(2, details);
				builder.CloseElement();

				builder.OpenElement(3, "div");
				builder.AddAttribute(4, "class", "pt-3");

				builder.OpenElement(5, "button");
				builder.AddAttribute(6, "type", "button");
				builder.AddAttribute(7, "class", "btn btn-primary");
				builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, CloseDetails));
				builder.AddMarkupContent(9, "<i class=\"bi bi-chevron-left\"></i> Zurück");
				builder.CloseElement();

				builder.CloseElement();
				builder.CloseElement();
				return;
			}

			builder.OpenElement(10, "div");
			builder.AddAttribute(11, "class", "pb-2");

			builder.OpenComponent<DxGrid>(12);
			// Model.FoundItems is read here without a null check, so Model must be set before the
			// grid layout renders.
			builder.AddComponentParameter(13, "Data", Model.FoundItems);
			builder.AddComponentParameter(14, "FocusedRowEnabled", true);
			builder.AddComponentParameter(15, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, FocusedRowChanged));
			builder.AddComponentParameter(16, "ShowSearchBox", false);
			builder.AddComponentParameter(17, "AllowGroup", true);
			builder.AddComponentParameter(18, "ShowGroupPanel", false);
			// Shows 20 rows per page, with any group rows expanded automatically.
			builder.AddComponentParameter(19, "PageSize", 20);
			builder.AddComponentParameter(20, "AutoExpandAllGroupRows", true);
			builder.AddComponentParameter(21, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);

			// The template reads canGoto and canShowDetails when it renders, so updateUi has to
			// set them before StateHasChanged for the buttons to change state.
			RenderFragment<GridToolbarTemplateContext> toolbarTemplate = toolbarContext => toolbarBuilder =>
			{
				toolbarBuilder.OpenComponent<DxToolbar>(22);
				toolbarBuilder.AddComponentParameter(23, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);

				RenderFragment toolbarItems = itemsBuilder =>
				{
					itemsBuilder.OpenComponent<DxToolbarItem>(24);
					itemsBuilder.AddComponentParameter(25, "Text", "Gehe zu");
					itemsBuilder.AddComponentParameter(26, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Goto_Click));
					itemsBuilder.AddComponentParameter(27, "IconCssClass", "bi bi-arrow-right");
					itemsBuilder.AddComponentParameter(28, "Enabled", canGoto);
					itemsBuilder.CloseComponent();

					itemsBuilder.OpenComponent<DxToolbarItem>(29);
					itemsBuilder.AddComponentParameter(30, "Text", "Details");
					itemsBuilder.AddComponentParameter(31, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, ShowDetails_Click));
					itemsBuilder.AddComponentParameter(32, "IconCssClass", "bi bi-eye");
					itemsBuilder.AddComponentParameter(33, "Enabled", canShowDetails);
					itemsBuilder.CloseComponent();
				};

				toolbarBuilder.AddComponentParameter(34, "ChildContent", toolbarItems);
				toolbarBuilder.CloseComponent();
			};

			builder.AddComponentParameter(35, "ToolbarTemplate", toolbarTemplate);

			RenderFragment columns = columnsBuilder =>
			{
				columnsBuilder.OpenComponent<DxGridDataColumn>(36);
				columnsBuilder.AddComponentParameter(37, "FieldName", "Name");
				columnsBuilder.AddComponentParameter(38, "Caption", "Name");
				columnsBuilder.AddComponentParameter(39, "Width", "50%");
				columnsBuilder.AddComponentParameter(40, "AllowGroup", (bool?)true);
				columnsBuilder.CloseComponent();

				columnsBuilder.OpenComponent<DxGridDataColumn>(41);
				columnsBuilder.AddComponentParameter(42, "FieldName", "Description");
				columnsBuilder.AddComponentParameter(43, "Caption", "Beschreibung");
				columnsBuilder.AddComponentParameter(44, "Width", "50%");
				columnsBuilder.AddComponentParameter(45, "AllowGroup", (bool?)true);
				columnsBuilder.CloseComponent();
			};

			builder.AddComponentParameter(46, "Columns", columns);

			RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = emptyContext => emptyBuilder =>
			{
				emptyBuilder.OpenElement(47, "span");
				// The empty-area message comes from DxGridHelper, which is given the grid from the
				// template context.
				emptyBuilder.AddContent(48, DxGridHelper.GetEmptyDataAreaMessage<CheckHyperLinksResultItemViewModel>(emptyContext.Grid));
				emptyBuilder.CloseElement();
			};

			builder.AddComponentParameter(49, "EmptyDataAreaTemplate", emptyDataAreaTemplate);
			builder.AddComponentReferenceCapture(50, value => grid = (DxGrid)value);
			builder.CloseComponent();

			builder.CloseElement();
		}
	}
}
