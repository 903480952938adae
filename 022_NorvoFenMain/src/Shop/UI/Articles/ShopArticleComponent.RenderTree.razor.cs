using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Text.Json;
using System.Threading.Tasks;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.PageContent.Backend;
using NorvoFen.Main.PageContent.Backend.ArticleData;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.PageContent.UI.Articles.ImageManager.Backend;
using NorvoFen.Main.PageContent.UI.ArticleDragDrop;
using NorvoFen.Main.Shop.Backend;
using NorvoFen.Main.Shop.UI.Common;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;

using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Shop.UI.Articles;

public sealed partial class ShopArticleComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Renders the popup shell only; body and footer are delegated to BuildPopupBody and
	/// BuildPopupFooter through template parameters, so the popup component decides when those
	/// fragments run.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		// Visible is fixed to true, so the popup shows for as long as this component is in the
		// render tree; closing is reported through the Closed callback below.
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		// CSS min() keeps the minimum below the allowed maximum on small screens: if
		// --zp-popup-max-width resolves to 800px, the minimum becomes 800px instead of 980px, so
		// the popup still fits.
		builder.AddComponentParameter(6, "MinWidth", "min(980px, var(--zp-popup-max-width))");
		builder.AddComponentParameter(7, "MinHeight", "min(700px, var(--zp-popup-max-height))");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "1120px");
		builder.AddComponentParameter(11, "Height", "760px");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		// Clicking outside the popup does not close it, so a stray click does not throw away
		// unsaved edits in the form.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		// OnPopupClosed runs after the popup reports it has closed, whichever way the closing was
		// triggered.
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, new Func<Task>(OnPopupClosed)));
		// The header ignores the element info it is passed and renders only the current
		// popupCaption text.
		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => headerBuilder => headerBuilder.AddContent(18, popupCaption)));
		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => BuildPopupBody));
		builder.AddAttribute(735, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => BuildPopupFooter));
		builder.CloseComponent();
	}

	/// <summary>
	/// Wraps all article content in a container that carries the alert target id and a test id,
	/// with ShopLimitedInfoBar around the content.
	/// </summary>
	private void BuildPopupBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(20, "div");
		// The container gets the id held in sweetAlertTargetElementId, so code that looks up an
		// element by that id finds this popup body.
		builder.AddAttribute(21, "id", sweetAlertTargetElementId);
		builder.AddAttribute(22, "class", "h-100");
		builder.AddAttribute(23, "data-testid", "zp-dialog-shop-article");
		// ShopLimitedInfoBar receives the article content as ChildContent and decides where to
		// place it.
		builder.OpenComponent<ShopLimitedInfoBar>(25);
		builder.AddAttribute(26, "ChildContent", (RenderFragment)BuildArticleContent);
		builder.CloseComponent();
		builder.CloseElement();
	}

	/// <summary>
	/// Picks one of three states in a fixed order: a load error wins over everything, then a
	/// missing model shows a placeholder, and only a loaded editModel gets the tab strip. Every tab
	/// page reads editModel without a null check, so they rely on this early return.
	/// </summary>
	private void BuildArticleContent(RenderTreeBuilder builder)
	{
		if (loadException != null)
		{
			builder.OpenComponent<WizardFinishedErrorState>(27);
			builder.AddComponentParameter(28, "Title", "Artikel konnte nicht geladen werden");
			// The message is the short text from GetMessageIntelligent, while Details carries the
			// full ToString output, including the stack trace, for diagnosis.
			builder.AddComponentParameter(29, "Message", LoggerExtensions.GetMessageIntelligent(loadException));
			builder.AddComponentParameter(30, "Details", loadException.ToString());
			builder.CloseComponent();
			return;
		}

		if (editModel == null)
		{
			// Shown while editModel is still null, which is before loading has finished and no
			// load error has been recorded.
			builder.AddMarkupContent(31, "<div class=\"zp-shop-article-empty\"><span>Artikel laden</span></div>");
			return;
		}

		builder.OpenComponent<DxTabs>(32);
		builder.AddComponentParameter(33, "CssClass", "zp-shop-article-tabs");
		// OnDemand means a tab page's content is first built when that tab is opened, so fields
		// filled by reference capture inside a page stay unset until the user visits it.
		builder.AddComponentParameter(34, "RenderMode", TabsRenderMode.OnDemand);
		builder.AddComponentParameter(35, "TabsPosition", TabsPosition.Left);
		builder.AddAttribute(36, "ChildContent", (RenderFragment)BuildTabPages);
		builder.CloseComponent();
	}

	/// <summary>
	/// Each tab gets a widely spaced outer sequence number, and BuildTabPage opens a region, so the
	/// numbers used inside one page cannot clash with another page's frames.
	/// </summary>
	private void BuildTabPages(RenderTreeBuilder builder)
	{
		BuildTabPage(builder, 37, "Artikel", BuildArticlePage);
		BuildTabPage(builder, 285, "Bilder", BuildImagesPage);
		BuildTabPage(builder, 418, "Google", BuildGooglePage);
		BuildTabPage(builder, 467, "Kategorien", BuildCategoriesPage);
		BuildTabPage(builder, 510, "Varianten", BuildVariantsPage);
		BuildTabPage(builder, 605, "Optionen", BuildOptionsPage);
		BuildTabPage(builder, 645, "Gewährleistung", BuildGuaranteePage);
	}

	/// <summary>
	/// The region restarts numbering at zero for the DxTabPage frames. The caller's sequence must
	/// stay constant between renders and unique among its siblings so Blazor can match each tab
	/// across diffs.
	/// </summary>
	private static void BuildTabPage(RenderTreeBuilder builder, int sequence, string text, RenderFragment content)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxTabPage>(0);
		builder.AddComponentParameter(1, "Text", text);
		builder.AddAttribute(2, "ChildContent", content);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Lays out the main article pane with two columns. The left column holds the title and both
	/// HTML editors; the right column holds the legal entity, prices, Grundpreis block, VAT,
	/// number, EAN, weight and the active switch.
	/// </summary>
	private void BuildArticlePage(RenderTreeBuilder builder)
	{
		builder.OpenElement(40, "div");
		builder.AddAttribute(41, "class", "zp-shop-article-pane");
		builder.OpenElement(43, "div");
		builder.AddAttribute(44, "class", "zp-shop-article-core");

		builder.OpenElement(46, "div");
		builder.AddAttribute(47, "class", "zp-shop-article-main-fields");
		// The title is edited in the component field selectedName rather than on editModel. The
		// lambda writes every keystroke back, and the expression gives the text box its binding
		// target.
		BuildTextBox(builder, 49, "zp-shop-article-title", selectedName, value => selectedName = value, () => selectedName, "Titel");
		// The long and short descriptions use different editor types ("regular" and "minimal") and
		// key prefixes ("desc-" and "short-"), so their keyed wrappers stay distinct even with the
		// same editorInstanceKey.
		BuildHtmlEditor(builder, 62, "zp-shop-article-editor", "Beschreibung",
			"zp-shop-article-html-editor zp-shop-article-html-editor--main", "desc-", "regular", "ShopArticleDescription",
			selectedDescription, value => selectedDescription = value);
		BuildHtmlEditor(builder, 77, "zp-shop-article-short-editor", "Kurzbeschreibung",
			"zp-shop-article-html-editor zp-shop-article-html-editor--short", "short-", "minimal", "ShopArticleShortDescription",
			selectedShortDescription, value => selectedShortDescription = value);
		builder.CloseElement();

		builder.OpenElement(92, "div");
		builder.AddAttribute(93, "class", "zp-shop-article-side-fields");
		// The selector appears only when showLegalEntitySelector is set. It binds
		// editModel.SelectedLegalEntityId, and changes go through OnLegalEntityChanged rather than
		// a plain assignment.
		if (showLegalEntitySelector)
			BuildLegalEntitySelector(builder, 95, "zp-shop-article-legal-entity", editModel.SelectedLegalEntityId, OnLegalEntityChanged);

		builder.OpenElement(109, "div");
		builder.AddAttribute(110, "class", "zp-form-control pb-3");
		// Both price inputs use two decimals ("n2") and the money check passed as ValueChanging,
		// which can reject a new value before it is applied. The input id ShopArticlePriceInput
		// lets the label or tests address this field.
		BuildDecimalSpinEdit(builder, 112, "ShopArticlePriceInput", "n2", ShopNumericInputLimits.RejectInvalidMoneyValue,
			selectedPrice, value => selectedPrice = value, () => selectedPrice);
		builder.OpenElement(123, "label");
		// The label is built from two content frames, so a currency code of "EUR" shows as "Preis
		// EUR". A null code leaves just "Preis ".
		builder.AddContent(125, "Preis ");
		builder.AddContent(126, selectedCurrencyCode);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(128, "div");
		builder.AddAttribute(129, "class", "zp-form-control pb-3");
		// This is the price shown as the earlier, non-reduced price. It has no input id, and it
		// follows the same money rules as the main price.
		BuildDecimalSpinEdit(builder, 131, null, "n2", ShopNumericInputLimits.RejectInvalidMoneyValue,
			selectedNonReducedPrice, value => selectedNonReducedPrice = value, () => selectedNonReducedPrice);
		builder.OpenElement(141, "label");
		builder.AddContent(143, "Preis vorher ");
		builder.AddContent(144, selectedCurrencyCode);
		builder.CloseElement();
		builder.CloseElement();

		builder.OpenElement(146, "div");
		builder.AddAttribute(147, "class", "zp-shop-article-grundpreis");
		// Toggling the switch writes editModel.UseGrundpreis, and the next render shows or hides
		// the four unit-price inputs below. The text in grundpreisText is shown in both states.
		BuildCheckBox(builder, 149, CheckType.Switch, editModel.UseGrundpreis, value => editModel.UseGrundpreis = value, () => editModel.UseGrundpreis, "Grundpreis anzeigen");
		builder.OpenElement(157, "div");
		builder.AddAttribute(158, "class", "zp-shop-article-grundpreis-text");
		builder.AddContent(160, grundpreisText);
		builder.CloseElement();
		if (editModel.UseGrundpreis)
		{
			builder.OpenElement(161, "div");
			builder.AddAttribute(162, "class", "zp-shop-article-grundpreis-grid");

			builder.OpenElement(164, "div");
			builder.AddAttribute(165, "class", "zp-form-control");
			// Measurement quantities use three decimals ("n3") and the measurement check instead
			// of the money check.
			BuildDecimalSpinEdit(builder, 167, null, "n3", ShopNumericInputLimits.RejectInvalidMeasurementValue,
				editModel.GrundpreisMasseinheitValue, value => editModel.GrundpreisMasseinheitValue = value, () => editModel.GrundpreisMasseinheitValue);
			builder.AddMarkupContent(177, "<label>Maßeinheit</label>");
			builder.CloseElement();

			builder.OpenElement(179, "div");
			builder.AddAttribute(180, "class", "zp-form-control");
			// Unit choices come from massUnitOptions, and free typing is off, so only listed
			// strings can be chosen.
			builder.OpenComponent<DxComboBox<string, string>>(182);
			builder.AddComponentParameter(183, "Data", massUnitOptions);
			builder.AddComponentParameter(184, "Value", editModel.GrundpreisMasseinheitUnit);
			// Unlike the base unit below, the chosen unit goes through OnMasseinheitUnitChanged
			// instead of being assigned directly, and no ValueExpression is supplied.
			builder.AddComponentParameter(185, "ValueChanged", EventCallback.Factory.Create<string>(this, new Action<string>(OnMasseinheitUnitChanged)));
			builder.AddComponentParameter(186, "AllowUserInput", false);
			builder.AddComponentParameter(187, "CssClass", "w-100");
			builder.CloseComponent();
			builder.AddMarkupContent(189, "<label>Einheit</label>");
			builder.CloseElement();

			builder.OpenElement(191, "div");
			builder.AddAttribute(192, "class", "zp-form-control");
			BuildDecimalSpinEdit(builder, 194, null, "n3", ShopNumericInputLimits.RejectInvalidMeasurementValue,
				editModel.GrundpreisBasiseinheitValue, value => editModel.GrundpreisBasiseinheitValue = value, () => editModel.GrundpreisBasiseinheitValue);
			builder.AddMarkupContent(204, "<label>Basiseinheit</label>");
			builder.CloseElement();

			builder.OpenElement(206, "div");
			builder.AddAttribute(207, "class", "zp-form-control");
			builder.OpenComponent<DxComboBox<string, string>>(209);
			builder.AddComponentParameter(210, "Data", basisUnitOptions);
			builder.AddComponentParameter(211, "AllowUserInput", false);
			builder.AddComponentParameter(212, "CssClass", "w-100");
			builder.AddComponentParameter(213, "Value", editModel.GrundpreisBasiseinheitUnit);
			// The base unit is assigned straight onto editModel, with a matching ValueExpression
			// for binding.
			builder.AddComponentParameter(214, "ValueChanged", EventCallback.Factory.Create<string>(this, value => editModel.GrundpreisBasiseinheitUnit = value));
			builder.AddComponentParameter(215, "ValueExpression", (Expression<Func<string>>)(() => editModel.GrundpreisBasiseinheitUnit));
			builder.CloseComponent();
			builder.AddMarkupContent(217, "<label>Einheit</label>");
			builder.CloseElement();

			builder.CloseElement();
		}
		builder.CloseElement();

		builder.OpenElement(219, "div");
		builder.AddAttribute(220, "class", "zp-form-control pb-3");
		// The VAT combo box shows each VatFactorOption's Name and binds its int Value into
		// editModel.VatFactorToUse. Because user input is off, only the listed factors can be
		// chosen.
		builder.OpenComponent<DxComboBox<VatFactorOption, int>>(222);
		builder.AddComponentParameter(223, "Data", vatFactorOptions);
		builder.AddComponentParameter(224, "TextFieldName", "Name");
		builder.AddComponentParameter(225, "ValueFieldName", "Value");
		builder.AddComponentParameter(226, "AllowUserInput", false);
		builder.AddComponentParameter(227, "CssClass", "w-100");
		builder.AddComponentParameter(228, "Value", editModel.VatFactorToUse);
		builder.AddComponentParameter(229, "ValueChanged", EventCallback.Factory.Create<int>(this, value => editModel.VatFactorToUse = value));
		builder.AddComponentParameter(230, "ValueExpression", (Expression<Func<int>>)(() => editModel.VatFactorToUse));
		builder.CloseComponent();
		builder.AddMarkupContent(232, "<label>Mehrwertsteuer</label>");
		builder.CloseElement();

		// Article number and EAN are stored on editModel. Passing null as the test id leaves out
		// the data-testid parameter.
		BuildTextBox(builder, 234, null, editModel.Number, value => editModel.Number = value, () => editModel.Number, "Artikelnummer");
		BuildTextBox(builder, 246, null, editModel.Ean, value => editModel.Ean = value, () => editModel.Ean, "EAN");

		builder.OpenElement(258, "div");
		builder.AddAttribute(259, "class", "zp-form-control pb-3");
		// Weight is in kilograms, as the label states, and uses three decimals with the
		// measurement check. The input id ShopArticleWeightInput gives it a stable handle.
		BuildDecimalSpinEdit(builder, 261, "ShopArticleWeightInput", "n3", ShopNumericInputLimits.RejectInvalidMeasurementValue,
			editModel.Weight, value => editModel.Weight = value, () => editModel.Weight);
		builder.AddMarkupContent(272, "<label>Gewicht kg</label>");
		builder.CloseElement();

		builder.OpenElement(274, "div");
		builder.AddAttribute(275, "class", "zp-shop-article-check");
		BuildCheckBox(builder, 277, CheckType.Switch, editModel.IsActive, value => editModel.IsActive = value, () => editModel.IsActive, "Aktiv");
		builder.CloseElement();

		// These three closes end the side-fields column, the core wrapper and the pane, in that
		// order, matching the three opened elements still pending.
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// The image tab works only once canUseDeferredTabs is set; until then it shows a notice that
	/// images become editable after the first save. When enabled, it renders the context menu, a
	/// toolbar and a multi-select grid over images.
	/// </summary>
	private void BuildImagesPage(RenderTreeBuilder builder)
	{
		builder.OpenElement(288, "div");
		builder.AddAttribute(289, "class", "zp-shop-article-pane");
		if (!canUseDeferredTabs)
		{
			builder.AddMarkupContent(291, "<div class=\"zp-shop-article-deferred\">Bilder können nach dem ersten Speichern des Artikels bearbeitet werden.</div>");
		}
		else
		{
			// The context menu is declared once per pane. Its reference goes into imageContextMenu
			// so handlers such as OnImageGridContextMenu can show it for the clicked row, and
			// OnImageContextMenuHidden runs when it closes.
			builder.OpenComponent<DxContextMenu>(292);
			builder.AddComponentParameter(293, "Id", imageContextMenuId);
			builder.AddComponentParameter(294, "Hidden", EventCallback.Factory.Create(this, new Func<Task>(OnImageContextMenuHidden)));
			builder.AddAttribute(295, "Items", (RenderFragment)BuildImageContextMenuItems);
			builder.AddComponentReferenceCapture(311, value => imageContextMenu = (DxContextMenu)value);
			builder.CloseComponent();

			builder.OpenElement(312, "div");
			builder.AddAttribute(313, "class", "zp-shop-article-list-tab");
			builder.OpenElement(315, "div");
			builder.AddAttribute(316, "class", "zp-shop-article-toolbar");
			builder.OpenComponent<DxToolbar>(318);
			builder.AddComponentParameter(319, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
			builder.AddAttribute(320, "ChildContent", (RenderFragment)BuildImageToolbarItems);
			builder.CloseComponent();
			builder.CloseElement();

			// The grid is bound to the images collection, keyed by the rows' Key property, so
			// selection and focus follow rows across reloads rather than positions.
			builder.OpenComponent<DxGrid>(360);
			builder.AddComponentParameter(361, "CssClass", "zp-shop-article-images-grid");
			builder.AddComponentParameter(362, "Data", images);
			builder.AddComponentParameter(363, "VirtualScrollingEnabled", true);
			builder.AddComponentParameter(364, "FocusedRowEnabled", true);
			// Focus changes and double clicks are routed to their own handlers; the per-element
			// customisation hook is passed as a plain Action rather than an EventCallback.
			builder.AddComponentParameter(365, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, new Func<GridFocusedRowChangedEventArgs, Task>(OnImageFocusedRowChanged)));
			builder.AddComponentParameter(366, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, new Func<GridRowClickEventArgs, Task>(OnImageRowDoubleClick)));
			builder.AddComponentParameter(367, "CustomizeElement", new Action<GridCustomizeElementEventArgs>(OnImageGridCustomizeElement));
			builder.AddEventPreventDefaultAttribute(368, "oncontextmenu", true);
			builder.AddComponentParameter(369, "AllowSelectRowByClick", true);
			builder.AddComponentParameter(370, "SelectionMode", GridSelectionMode.Multiple);
			builder.AddComponentParameter(371, "KeyFieldName", "Key");
			builder.AddComponentParameter(372, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
			builder.AddComponentParameter(373, "HighlightRowOnHover", true);
			builder.AddComponentParameter(374, "TextWrapEnabled", false);
			// Two-way selection binding: the grid reads SelectedImageItems and writes every change
			// back into it, and the toolbar and context menu flags are derived from that selection
			// elsewhere.
			builder.AddComponentParameter(375, "SelectedDataItems", SelectedImageItems);
			builder.AddComponentParameter(376, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => SelectedImageItems = value));
			builder.AddAttribute(377, "Columns", (RenderFragment)BuildImageGridColumns);
			// With no rows, the grid shows a message that DxGridHelper builds for the image row
			// type and the grid's current state.
			builder.AddAttribute(412, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
			{
				emptyBuilder.OpenElement(413, "span");
				emptyBuilder.AddContent(415, DxGridHelper.GetEmptyDataAreaMessage<ShopArticleImageEditRow>(emptyContext.Grid));
				emptyBuilder.CloseElement();
			}));
			// imagesGrid stays unset until this grid has actually rendered, which with on-demand
			// tabs means after the image tab is first opened.
			builder.AddComponentReferenceCapture(416, value => imagesGrid = (DxGrid)value);
			builder.CloseComponent();
			builder.CloseElement();
		}
		builder.CloseElement();
	}

	/// <summary>
	/// Builds three menu items whose enabled state comes from flags computed outside this method.
	/// The delete item starts a new group, so it is visually separated from the others.
	/// </summary>
	private void BuildImageContextMenuItems(RenderTreeBuilder builder)
	{
		// The first two menu items call the same actions as the toolbar's Eigenschaften and
		// Bilderverwaltung buttons, so both entry points behave alike.
		BuildContextMenuItem(builder, 296, "Eigenschaften", false, canEditImageProperties, OpenSelectedImagePropertiesAsync);
		BuildContextMenuItem(builder, 301, "In Bilderverwaltung anzeigen", false, canOpenImageManagement, OpenSelectedImageManagementAsync);
		// The context menu uses DeleteImagesFromContextMenuAsync, a different method from the
		// toolbar's DeleteSelectedImagesAsync.
		BuildContextMenuItem(builder, 306, "Löschen", true, canDeleteImages, DeleteImagesFromContextMenuAsync);
	}

	private void BuildImageToolbarItems(RenderTreeBuilder builder)
	{
		// Adding images depends only on no save being in progress, not on any selection.
		BuildToolbarItem(builder, 321, "Hinzufügen", "bi bi-plus", false, !isSaving, AddImagesAsync);
		BuildToolbarItem(builder, 327, "Eigenschaften", "bi bi-sliders", true, canEditImageProperties, OpenSelectedImagePropertiesAsync);
		BuildToolbarItem(builder, 334, "Bilderverwaltung", "bi bi-images", false, canOpenImageManagement, OpenSelectedImageManagementAsync);
		BuildToolbarItem(builder, 340, "Löschen", "bi bi-trash", true, canDeleteImages, DeleteSelectedImagesAsync);
		// Up and down share one mover: -1 moves the selected image one place toward the top, +1
		// one place toward the bottom. The can-move flags guard the first and last rows.
		BuildToolbarItem(builder, 347, "Nach oben", "bi bi-arrow-up", true, canMoveImageUp, () => MoveSelectedImageAsync(-1));
		BuildToolbarItem(builder, 354, "Nach unten", "bi bi-arrow-down", false, canMoveImageDown, () => MoveSelectedImageAsync(1));
	}

	/// <summary>
	/// The thumbnail and file name columns use cell templates so that a right click on either cell
	/// opens the menu for that exact row.
	/// </summary>
	private void BuildImageGridColumns(RenderTreeBuilder builder)
	{
		BuildSelectionColumn(builder, 378);

		builder.OpenComponent<DxGridDataColumn>(384);
		builder.AddComponentParameter(385, "Caption", "Bild");
		builder.AddComponentParameter(386, "Width", "92");
		builder.AddComponentParameter(387, "MinWidth", 92);
		builder.AddComponentParameter(388, "AllowSort", (bool?)false);
		builder.AddAttribute(389, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
		{
			// The cast assumes every data item is a ShopArticleImageEditRow; any other item type
			// in images would throw here.
			var row = (ShopArticleImageEditRow)cellContext.DataItem;
			cellBuilder.OpenElement(390, "div");
			cellBuilder.AddAttribute(391, "class", "zp-shop-article-image-thumb");
			// The row is captured per cell, so the handler gets the row that was right-clicked
			// even if focus or selection points elsewhere. Preventing the default hides the
			// browser's own menu.
			cellBuilder.AddAttribute(392, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnImageGridContextMenu(e, row)));
			cellBuilder.AddEventPreventDefaultAttribute(393, "oncontextmenu", true);
			// A blank or whitespace URL renders an empty thumbnail box instead of an img with a
			// broken source.
			if (!string.IsNullOrWhiteSpace(row.ImageUrl))
			{
				cellBuilder.OpenElement(395, "img");
				cellBuilder.AddAttribute(396, "src", row.ImageUrl);
				// The overload with no value adds alt as a present attribute without text.
				cellBuilder.AddAttribute(397, "alt");
				cellBuilder.CloseElement();
			}
			cellBuilder.CloseElement();
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxGridDataColumn>(400);
		builder.AddComponentParameter(401, "FieldName", "FileName");
		builder.AddComponentParameter(402, "Caption", "Datei");
		builder.AddComponentParameter(403, "MinWidth", 220);
		builder.AddComponentParameter(404, "AllowGroup", (bool?)false);
		builder.AddAttribute(405, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellContext => cellBuilder =>
		{
			var row = (ShopArticleImageEditRow)cellContext.DataItem;
			cellBuilder.OpenElement(406, "div");
			cellBuilder.AddAttribute(407, "class", "zp-shop-article-image-cell");
			cellBuilder.AddAttribute(408, "oncontextmenu", EventCallback.Factory.Create<MouseEventArgs>(this, e => OnImageGridContextMenu(e, row)));
			cellBuilder.AddEventPreventDefaultAttribute(409, "oncontextmenu", true);
			// File name text is rendered directly, and sorting and filtering still use the
			// FileName field set on the column.
			cellBuilder.AddContent(411, row.FileName);
			cellBuilder.CloseElement();
		}));
		builder.CloseComponent();
	}

	/// <summary>
	/// The Google page edits the SEO title and description held in component fields. When legal
	/// entities are shown, it repeats the same selector as the article page, bound to the same
	/// model property and handler.
	/// </summary>
	private void BuildGooglePage(RenderTreeBuilder builder)
	{
		builder.OpenElement(421, "div");
		builder.AddAttribute(422, "class", "zp-shop-article-pane");
		builder.OpenElement(424, "div");
		builder.AddAttribute(425, "class", "zp-shop-article-form");
		if (showLegalEntitySelector)
			BuildLegalEntitySelector(builder, 427, null, editModel.SelectedLegalEntityId, OnLegalEntityChanged);

		// Passing null skips the test id; the SEO title is kept in selectedSeoName, separate from
		// the article title in selectedName.
		BuildTextBox(builder, 440, null, selectedSeoName, value => selectedSeoName = value, () => selectedSeoName, "Titel");

		builder.OpenElement(452, "div");
		builder.AddAttribute(453, "class", "zp-form-control");
		builder.OpenComponent<DxMemo>(455);
		builder.AddComponentParameter(456, "ResizeMode", MemoResizeMode.Disabled);
		builder.AddComponentParameter(457, "Rows", 6);
		// OnDelayedInput writes the description back after typing pauses, unlike the text boxes,
		// which update on every input.
		builder.AddComponentParameter(458, "BindValueMode", BindValueMode.OnDelayedInput);
		builder.AddComponentParameter(459, "CssClass", "zp-shop-article-seo-memo w-100");
		// spellcheck is passed as a component parameter with the string "false".
		builder.AddComponentParameter(460, "spellcheck", "false");
		builder.AddComponentParameter(461, "Text", selectedSeoDescription);
		builder.AddComponentParameter(462, "TextChanged", EventCallback.Factory.Create<string>(this, value => selectedSeoDescription = value));
		builder.AddComponentParameter(463, "TextExpression", (Expression<Func<string>>)(() => selectedSeoDescription));
		builder.CloseComponent();
		builder.AddMarkupContent(465, "<label>Beschreibung</label>");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Shows the category assignment as a tree with a checkbox per node. The tree is built from a
	/// flat list in editModel.CategoryRows, where each row's ParentId points at another row's Id.
	/// </summary>
	private void BuildCategoriesPage(RenderTreeBuilder builder)
	{
		builder.OpenElement(470, "div");
		builder.AddAttribute(471, "class", "zp-shop-article-pane");
		builder.OpenElement(473, "div");
		builder.AddAttribute(474, "class", "zp-shop-article-category-tree-host zp-scrollbar");
		builder.OpenComponent<ZetaDxTreeView>(476);
		// The rows are cast to the non-generic IEnumerable expected by the Data parameter.
		builder.AddComponentParameter(477, "Data", (IEnumerable)editModel.CategoryRows);
		builder.AddComponentParameter(478, "CssClass", "zp-shop-article-category-tree");
		builder.AddComponentParameter(479, "ExpandButtonIconCssClass", "bi bi-chevron-right");
		builder.AddComponentParameter(480, "CollapseButtonIconCssClass", "bi bi-chevron-down");
		// Expanding and collapsing happens on double click, so a single click on a node only
		// selects it.
		builder.AddComponentParameter(481, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.NodeDoubleClick);
		builder.AddComponentParameter(482, "AllowSelectNodes", true);
		builder.AddAttribute(483, "DataMappings", (RenderFragment)(mappingBuilder =>
		{
			mappingBuilder.OpenComponent<DxTreeViewDataMapping>(484);
			mappingBuilder.AddComponentParameter(485, "Text", "Name");
			mappingBuilder.AddComponentParameter(486, "Key", "Id");
			mappingBuilder.AddComponentParameter(487, "ParentKey", "ParentId");
			mappingBuilder.CloseComponent();
		}));
		builder.AddAttribute(488, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(nodeContext => nodeBuilder =>
		{
			// Each node's data item is expected to be a ShopArticleCategoryEditRow, and its
			// RowCssClass and IconCssClass come straight from that row.
			var row = (ShopArticleCategoryEditRow)nodeContext.DataItem;
			nodeBuilder.OpenElement(489, "span");
			nodeBuilder.AddAttribute(490, "class", "zp-shop-article-category-node " + row.RowCssClass);
			nodeBuilder.OpenElement(492, "input");
			nodeBuilder.AddAttribute(493, "type", "checkbox");
			nodeBuilder.AddAttribute(494, "class", "form-check-input");
			// The checkbox reflects row.IsChecked on each render; the row state changes only
			// through OnCategoryCheckedChanged.
			nodeBuilder.AddAttribute(495, "checked", row.IsChecked);
			// Stopping click propagation keeps a checkbox click from also acting as a click on the
			// tree node, such as selecting it.
			nodeBuilder.AddEventStopPropagationAttribute(496, "onclick", true);
			// The change event carries the new checked value in ChangeEventArgs, and the row is
			// captured so the handler knows which category changed.
			nodeBuilder.AddAttribute(497, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnCategoryCheckedChanged(row, e)));
			nodeBuilder.CloseElement();
			nodeBuilder.OpenElement(500, "span");
			nodeBuilder.AddAttribute(501, "class", row.IconCssClass);
			nodeBuilder.AddAttribute(502, "aria-hidden", "true");
			nodeBuilder.CloseElement();
			nodeBuilder.OpenElement(505, "span");
			nodeBuilder.AddContent(507, row.Name);
			nodeBuilder.CloseElement();
			nodeBuilder.CloseElement();
		}));
		// categoryTree is filled once the tree renders, which with on-demand tabs happens the
		// first time this page is opened.
		builder.AddComponentReferenceCapture(508, value => categoryTree = (ZetaDxTreeView)value);
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// Like images, variants are editable only when canUseDeferredTabs is set. Otherwise the page
	/// shows a notice that variants can be edited after the first save.
	/// </summary>
	private void BuildVariantsPage(RenderTreeBuilder builder)
	{
		builder.OpenElement(513, "div");
		builder.AddAttribute(514, "class", "zp-shop-article-pane");
		if (!canUseDeferredTabs)
		{
			builder.AddMarkupContent(516, "<div class=\"zp-shop-article-deferred\">Varianten können nach dem ersten Speichern des Artikels bearbeitet werden.</div>");
		}
		else
		{
			builder.OpenElement(517, "div");
			builder.AddAttribute(518, "class", "zp-shop-article-list-tab");
			builder.OpenElement(520, "div");
			builder.AddAttribute(521, "class", "zp-shop-article-toolbar");
			builder.OpenComponent<DxToolbar>(523);
			builder.AddComponentParameter(524, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
			builder.AddAttribute(525, "ChildContent", (RenderFragment)BuildVariantToolbarItems);
			builder.CloseComponent();
			builder.CloseElement();

			builder.OpenComponent<DxGrid>(552);
			builder.AddComponentParameter(553, "CssClass", "zp-shop-article-variants-grid");
			builder.AddComponentParameter(554, "Data", variants);
			builder.AddComponentParameter(555, "VirtualScrollingEnabled", true);
			builder.AddComponentParameter(556, "FocusedRowEnabled", true);
			// A double click ignores the clicked row's event data and edits whatever is selected,
			// so it relies on the click having selected that row first.
			builder.AddComponentParameter(557, "RowDoubleClick", EventCallback.Factory.Create<GridRowClickEventArgs>(this, _ => EditSelectedVariantAsync()));
			builder.AddComponentParameter(558, "AllowSelectRowByClick", true);
			builder.AddComponentParameter(559, "SelectionMode", GridSelectionMode.Multiple);
			builder.AddComponentParameter(560, "KeyFieldName", "Key");
			builder.AddComponentParameter(561, "ColumnResizeMode", GridColumnResizeMode.NextColumn);
			builder.AddComponentParameter(562, "HighlightRowOnHover", true);
			builder.AddComponentParameter(563, "TextWrapEnabled", false);
			builder.AddComponentParameter(564, "SelectedDataItems", SelectedVariantItems);
			builder.AddComponentParameter(565, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => SelectedVariantItems = value));
			// Column widths are given as strings while minimum widths are ints. The Options column
			// has no fixed width, so it takes up the remaining space.
			builder.AddAttribute(566, "Columns", (RenderFragment)(columnsBuilder =>
			{
				BuildSelectionColumn(columnsBuilder, 567);
				BuildDataColumn(columnsBuilder, 573, "Options", "Optionen", null, 260);
				BuildDataColumn(columnsBuilder, 579, "Price", "Preis", "120", 120);
				BuildDataColumn(columnsBuilder, 586, "Ean", "EAN", "150", 150);
				BuildDataColumn(columnsBuilder, 593, "Weight", "Gewicht", "110", 110);
			}));
			builder.AddAttribute(599, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
			{
				emptyBuilder.OpenElement(600, "span");
				emptyBuilder.AddContent(602, DxGridHelper.GetEmptyDataAreaMessage<ShopArticleVariantEditRow>(emptyContext.Grid));
				emptyBuilder.CloseElement();
			}));
			// variantsGrid is assigned once this grid renders and is otherwise left unset.
			builder.AddComponentReferenceCapture(603, value => variantsGrid = (DxGrid)value);
			builder.CloseComponent();
			builder.CloseElement();
		}
		builder.CloseElement();
	}

	/// <summary>
	/// Managing options and creating a variant depend only on no save being in progress; editing
	/// and deleting depend on flags derived from the current selection.
	/// </summary>
	private void BuildVariantToolbarItems(RenderTreeBuilder builder)
	{
		BuildToolbarItem(builder, 526, "Optionen verwalten", "bi bi-list-check", false, !isSaving, ManageOptionsAsync);
		BuildToolbarItem(builder, 532, "Neue Variante", "bi bi-plus", true, !isSaving, NewVariantAsync);
		BuildToolbarItem(builder, 539, "Bearbeiten", "bi bi-pencil", false, canEditVariant, EditSelectedVariantAsync);
		BuildToolbarItem(builder, 545, "Löschen", "bi bi-trash", true, canDeleteVariant, DeleteSelectedVariantsAsync);
	}

	/// <summary>
	/// The stock-management checkboxes appear only when showStockOptions is set, while free
	/// shipping is always shown.
	/// </summary>
	private void BuildOptionsPage(RenderTreeBuilder builder)
	{
		builder.OpenElement(608, "div");
		builder.AddAttribute(609, "class", "zp-shop-article-pane");
		builder.OpenElement(611, "div");
		builder.AddAttribute(612, "class", "zp-shop-article-form");
		if (showStockOptions)
		{
			builder.OpenElement(614, "div");
			builder.AddAttribute(615, "class", "zp-shop-article-check pb-3");
			BuildCheckBox(builder, 617, CheckType.Checkbox, editModel.UseStockManagement,
				value => editModel.UseStockManagement = value, () => editModel.UseStockManagement, "Lagerbestand führen");
			builder.CloseElement();

			builder.OpenElement(624, "div");
			builder.AddAttribute(625, "class", "zp-shop-article-check pb-3");
			BuildCheckBox(builder, 627, CheckType.Checkbox, editModel.AllowOrdersWithZeroInStock,
				value => editModel.AllowOrdersWithZeroInStock = value, () => editModel.AllowOrdersWithZeroInStock, "Bestellung bei Lagerbestand 0 zulassen");
			builder.CloseElement();
		}

		builder.OpenElement(634, "div");
		builder.AddAttribute(635, "class", "zp-shop-article-check");
		BuildCheckBox(builder, 637, CheckType.Checkbox, editModel.FreeShipping,
			value => editModel.FreeShipping = value, () => editModel.FreeShipping, "Kostenloser Versand");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}

	/// <summary>
	/// The guarantee page is driven by editModel.IsPhysicalGoods. When it is off, only an
	/// explanatory line is shown; when it is on, the page shows the legal notice mode, the
	/// effective notice text and the GARAN block for the selected row.
	/// </summary>
	private void BuildGuaranteePage(RenderTreeBuilder builder)
	{
		builder.OpenElement(648, "div");
		builder.AddAttribute(649, "class", "zp-shop-guarantee-pane zp-scrollbar");
		builder.AddAttribute(650, "data-testid", "zp-shop-article-guarantee");

		builder.OpenElement(652, "div");
		builder.AddAttribute(653, "class", "pb-3");
		builder.AddAttribute(654, "data-testid", "zp-shop-physical-goods");
		// A null check type leaves out the CheckType parameter, so this box uses the control's
		// default look rather than the switch or checkbox styles used elsewhere.
		BuildCheckBox(builder, 656, null, editModel.IsPhysicalGoods,
			value => editModel.IsPhysicalGoods = value, () => editModel.IsPhysicalGoods, "Körperliche Ware");
		builder.CloseElement();
		builder.AddMarkupContent(663, "<p class=\"form-text mt-0 mb-3\">Auch Waren mit integrierten digitalen Bestandteilen zählen dazu. Für rein digitale Inhalte und Dienstleistungen ausschalten.</p>");

		// On this page the selector binds selectedGuaranteeLegalEntityId through
		// OnGuaranteeLegalEntityChanged, separate from the article's own legal entity.
		if (showLegalEntitySelector)
			BuildLegalEntitySelector(builder, 664, "zp-shop-article-guarantee-tenant", selectedGuaranteeLegalEntityId, OnGuaranteeLegalEntityChanged);

		if (editModel.IsPhysicalGoods)
		{
			builder.AddMarkupContent(678, "<h3 class=\"h6 mb-3\">Gesetzlicher Gewährleistungshinweis</h3>");
			// Notice modes come from ShopGuaranteeChoice.ArticleModes, and the selected int Value
			// is stored in editModel.LegalGuaranteeNoticeMode.
			BuildGuaranteeChoiceComboBox(builder, 679, "zp-shop-article-notice-mode", ShopGuaranteeChoice.ArticleModes,
				editModel.LegalGuaranteeNoticeMode, value => editModel.LegalGuaranteeNoticeMode = value, () => editModel.LegalGuaranteeNoticeMode,
				"Gewährleistungshinweis auf der Produktdetailseite");
			builder.AddMarkupContent(695, "<p class=\"form-text mt-0 mb-3\">„Automatisch“ übernimmt die Platzierung aus den Shop- oder Mandanteneinstellungen. „Nicht anzeigen“ gilt nur für diese Produktdetailseite; Warenkorb, letzte Bestellübersicht und Bestellunterlagen bleiben unberührt.</p>");
			builder.OpenElement(696, "p");
			builder.AddAttribute(697, "class", "form-text mt-0 mb-3");
			builder.AddAttribute(698, "data-testid", "zp-shop-article-notice-effective");
			// effectiveNoticeText is worked out outside this method; it is shown as plain content
			// so the user can see which setting actually applies.
			builder.AddContent(700, effectiveNoticeText);
			builder.CloseElement();
			builder.AddMarkupContent(702, "<h3 class=\"h6 mb-3\">Zusätzliche Herstellergarantie (GARAN)</h3>");
			builder.AddMarkupContent(703, "<p class=\"form-text mt-0 mb-3\">GARAN-Unterlagen gehören zu diesem Artikel. „Kein GARAN-Label“ schaltet den gesetzlichen Gewährleistungshinweis nicht aus.</p>");

			// Copying the field into a local means every lambda below writes to this same row
			// object, even if selectedGaranRow is later pointed at another row.
			var garanRow = selectedGaranRow;
			// With no GARAN row selected, the GARAN heading and explanation still show but no mode
			// selector follows.
			if (garanRow != null)
			{
				BuildGuaranteeChoiceComboBox(builder, 704, "zp-shop-article-localized-garan-mode", ShopGuaranteeChoice.LocalizedArticleModes,
					garanRow.Mode, value => garanRow.Mode = value, () => garanRow.Mode, "GARAN-Label");

				// Mode 2 shows the document editor and mode 0 shows a warning that the choice is
				// still missing. Any other mode renders nothing further here.
				if (garanRow.Mode == 2)
				{
					builder.OpenComponent<ShopGaranDocumentsComponent>(719);
					builder.AddComponentParameter(720, "Required", true);
					builder.AddComponentParameter(721, "ShowAlternativeText", true);
					// The default language comes from the guarantee legal entity and is null when
					// none is selected, because of the null-conditional access.
					builder.AddComponentParameter(722, "DefaultLanguageCode", selectedGuaranteeLegalEntity?.LanguageCode);
					builder.AddComponentParameter(723, "LabelFileOid", garanRow.LabelFileOid);
					// Each document field is two-way bound: the component receives the row's
					// current value and writes changes straight back onto garanRow.
					builder.AddComponentParameter(724, "LabelFileOidChanged", EventCallback.Factory.Create<string>(this, value => garanRow.LabelFileOid = value));
					builder.AddComponentParameter(725, "TermsFileOid", garanRow.TermsFileOid);
					builder.AddComponentParameter(726, "TermsFileOidChanged", EventCallback.Factory.Create<string>(this, value => garanRow.TermsFileOid = value));
					builder.AddComponentParameter(727, "TermsUrl", garanRow.TermsUrl);
					builder.AddComponentParameter(728, "TermsUrlChanged", EventCallback.Factory.Create<string>(this, value => garanRow.TermsUrl = value));
					builder.AddComponentParameter(729, "LanguageCode", garanRow.LanguageCode);
					builder.AddComponentParameter(730, "LanguageCodeChanged", EventCallback.Factory.Create<string>(this, value => garanRow.LanguageCode = value));
					builder.AddComponentParameter(731, "AlternativeText", garanRow.AlternativeText);
					builder.AddComponentParameter(732, "AlternativeTextChanged", EventCallback.Factory.Create<string>(this, value => garanRow.AlternativeText = value));
					// Keying by the legal entity's language code makes Blazor discard and rebuild
					// the document component when that language changes, instead of reusing its
					// internal state.
					builder.SetKey(selectedGuaranteeLegalEntity?.LanguageCode);
					builder.CloseComponent();
				}
				else if (garanRow.Mode == 0)
				{
					builder.AddMarkupContent(733, "<p class=\"text-warning\" data-testid=\"zp-shop-article-garan-unconfigured\">Für diese übernommenen Daten fehlt noch die Auswahl. Wählen Sie „Kein GARAN-Label“ oder hinterlegen Sie eigene Unterlagen.</p>");
				}
			}
		}
		else
		{
			builder.AddMarkupContent(734, "<p>Für diesen Artikel werden keine Gewährleistungs- oder GARAN-Labels angezeigt oder an die Kundenmail angehängt.</p>");
		}

		builder.CloseElement();
	}

	/// <summary>
	/// The footer is right-aligned. OK saves and closes, while Cancel only calls CloseAsync.
	/// </summary>
	private void BuildPopupFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(736, "div");
		builder.AddAttribute(737, "class", "d-flex w-100 justify-content-end gap-2");

		builder.OpenElement(739, "button");
		builder.AddAttribute(740, "type", "button");
		builder.AddAttribute(741, "class", "btn btn-primary");
		// When canSave is true the value is false, and Blazor omits a false boolean attribute
		// entirely, which leaves the button enabled.
		builder.AddAttribute(742, "disabled", !canSave);
		builder.AddAttribute(743, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(SaveAndCloseAsync)));
		builder.AddContent(745, "OK");
		builder.CloseElement();

		builder.OpenElement(747, "button");
		builder.AddAttribute(748, "type", "button");
		builder.AddAttribute(749, "class", "btn btn-secondary");
		builder.AddAttribute(750, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(CloseAsync)));
		builder.AddContent(752, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
	}

	/// <summary>
	/// Renders a labelled DxTextBox inside a region, so the caller needs only one outer sequence
	/// number. The value, setter and expression must all refer to the same storage for the binding
	/// to stay consistent.
	/// </summary>
	private void BuildTextBox(
		RenderTreeBuilder builder,
		int sequence,
		string? testId,
		string? value,
		Action<string> valueChanged,
		Expression<Func<string>> valueExpression,
		string label)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-form-control pb-3");
		builder.OpenComponent<DxTextBox>(2);
		// The test id is added only when one is given, so fields without one carry no data-testid.
		if (testId != null)
			builder.AddComponentParameter(3, "data-testid", testId);
		// OnInput pushes every keystroke into valueChanged, so the bound field is always current
		// when OK is pressed.
		builder.AddComponentParameter(4, "BindValueMode", BindValueMode.OnInput);
		builder.AddComponentParameter(5, "CssClass", "w-100");
		builder.AddComponentParameter(6, "Text", value);
		builder.AddComponentParameter(7, "TextChanged", EventCallback.Factory.Create<string>(this, valueChanged));
		builder.AddComponentParameter(8, "TextExpression", valueExpression);
		builder.CloseComponent();
		builder.OpenElement(9, "label");
		builder.AddContent(10, label);
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders a labelled WYSIWYG editor whose wrapper is keyed. The editor's type, field name and
	/// language are taken from the parameters and from selectedLanguageCode.
	/// </summary>
	private void BuildHtmlEditor(
		RenderTreeBuilder builder,
		int sequence,
		string cssClass,
		string label,
		string editorCssClass,
		string keyPrefix,
		string editorType,
		string fieldName,
		string? content,
		Action<string> contentChanged)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", cssClass);
		builder.OpenElement(2, "label");
		builder.AddAttribute(3, "class", "form-label");
		builder.AddContent(4, label);
		builder.CloseElement();
		builder.OpenElement(5, "div");
		builder.AddAttribute(6, "class", editorCssClass);
		// The key combines the prefix with editorInstanceKey; changing editorInstanceKey gives the
		// wrapper a new key, so Blazor drops the old editor and creates a fresh one.
		builder.SetKey(keyPrefix + editorInstanceKey);
		builder.OpenComponent<HtmlWysiwygEditorComponent>(7);
		builder.AddComponentParameter(8, "EditorType", editorType);
		builder.AddComponentParameter(9, "WidgetName", "Shop");
		builder.AddComponentParameter(10, "FieldName", fieldName);
		// The editor's language parameter follows selectedLanguageCode at each render.
		builder.AddComponentParameter(11, "Language2", selectedLanguageCode);
		builder.AddComponentParameter(12, "Content", content);
		builder.AddComponentParameter(13, "ContentChanged", EventCallback.Factory.Create<string>(this, contentChanged));
		builder.CloseComponent();
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders the Mandant combo box over legalEntityOptions, binding a nullable int id. The
	/// caller's handler decides what a change does.
	/// </summary>
	private void BuildLegalEntitySelector(
		RenderTreeBuilder builder,
		int sequence,
		string? testId,
		int? value,
		Action<int?> valueChanged)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-form-control pb-3");
		if (testId != null)
			builder.AddAttribute(2, "data-testid", testId);
		// The value type is int?, so a null value shows no entity selected.
		builder.OpenComponent<DxComboBox<LegalEntityOption, int?>>(3);
		builder.AddComponentParameter(4, "Data", legalEntityOptions);
		builder.AddComponentParameter(5, "TextFieldName", "Name");
		builder.AddComponentParameter(6, "ValueFieldName", "Value");
		builder.AddComponentParameter(7, "Value", value);
		builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<int?>(this, valueChanged));
		builder.AddComponentParameter(9, "AllowUserInput", false);
		builder.AddComponentParameter(10, "CssClass", "w-100");
		builder.CloseComponent();
		builder.AddMarkupContent(11, "<label>Mandant</label>");
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders a combo box over ShopGuaranteeChoice items, showing Name and binding the int Value.
	/// The test id is always set, unlike the text box helper.
	/// </summary>
	private void BuildGuaranteeChoiceComboBox(
		RenderTreeBuilder builder,
		int sequence,
		string testId,
		IEnumerable<ShopGuaranteeChoice> data,
		int value,
		Action<int> valueChanged,
		Expression<Func<int>> valueExpression,
		string label)
	{
		builder.OpenRegion(sequence);
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "zp-form-control pb-3");
		builder.AddAttribute(2, "data-testid", testId);
		builder.OpenComponent<DxComboBox<ShopGuaranteeChoice, int>>(3);
		builder.AddComponentParameter(4, "Data", data);
		builder.AddComponentParameter(5, "TextFieldName", "Name");
		builder.AddComponentParameter(6, "ValueFieldName", "Value");
		builder.AddComponentParameter(7, "AllowUserInput", false);
		builder.AddComponentParameter(8, "CssClass", "w-100");
		builder.AddComponentParameter(9, "Value", value);
		builder.AddComponentParameter(10, "ValueChanged", EventCallback.Factory.Create<int>(this, valueChanged));
		builder.AddComponentParameter(11, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.OpenElement(12, "label");
		builder.AddContent(13, label);
		builder.CloseElement();
		builder.CloseElement();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders a decimal spin edit limited to 0 through 999,999,999,999. The mask sets the
	/// displayed decimals, and valueChanging gets a chance to reject a value before it is stored.
	/// </summary>
	private void BuildDecimalSpinEdit(
		RenderTreeBuilder builder,
		int sequence,
		string? inputId,
		string mask,
		Action<ParameterValueChangingEventArgs<decimal>> valueChanging,
		decimal value,
		Action<decimal> valueChanged,
		Expression<Func<decimal>> valueExpression)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxSpinEdit<decimal>>(0);
		// The input id is optional; without one the control picks its own.
		if (inputId != null)
			builder.AddComponentParameter(1, "InputId", inputId);
		builder.AddComponentParameter(2, "Mask", mask);
		builder.AddComponentParameter(3, "MinValue", decimal.Zero);
		builder.AddComponentParameter(4, "MaxValue", 999999999999m);
		// The check is handed over as a plain Action, not an EventCallback, so it runs without the
		// component re-rendering afterwards.
		builder.AddComponentParameter(5, "ValueChanging", valueChanging);
		builder.AddComponentParameter(6, "CssClass", "w-100");
		builder.AddComponentParameter(7, "Value", value);
		builder.AddComponentParameter(8, "ValueChanged", EventCallback.Factory.Create<decimal>(this, valueChanged));
		builder.AddComponentParameter(9, "ValueExpression", valueExpression);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders a bool checkbox with its label as child content. A null checkType keeps the
	/// control's default appearance.
	/// </summary>
	private void BuildCheckBox(
		RenderTreeBuilder builder,
		int sequence,
		CheckType? checkType,
		bool value,
		Action<bool> valueChanged,
		Expression<Func<bool>> valueExpression,
		string text)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxCheckBox<bool>>(0);
		if (checkType.HasValue)
			builder.AddComponentParameter(1, "CheckType", checkType.Value);
		builder.AddComponentParameter(2, "Checked", value);
		builder.AddComponentParameter(3, "CheckedChanged", EventCallback.Factory.Create<bool>(this, valueChanged));
		builder.AddComponentParameter(4, "CheckedExpression", valueExpression);
		builder.AddAttribute(5, "ChildContent", (RenderFragment)(contentBuilder => contentBuilder.AddContent(0, text)));
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Renders one toolbar item. BeginGroup is added only when true, which starts a visual group
	/// before the item; enabled is set on every render so the item follows the latest flags.
	/// </summary>
	private void BuildToolbarItem(
		RenderTreeBuilder builder,
		int sequence,
		string text,
		string iconCssClass,
		bool beginGroup,
		bool enabled,
		Func<Task> click)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxToolbarItem>(0);
		builder.AddComponentParameter(1, "Text", text);
		builder.AddComponentParameter(2, "IconCssClass", iconCssClass);
		if (beginGroup)
			builder.AddComponentParameter(3, "BeginGroup", true);
		builder.AddComponentParameter(4, "Enabled", enabled);
		// The click callback ignores the event arguments and awaits the supplied task, with this
		// component as the receiver so it re-renders afterwards.
		builder.AddComponentParameter(5, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, click));
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Same pattern as BuildToolbarItem but for context menu entries, which take no icon.
	/// </summary>
	private void BuildContextMenuItem(
		RenderTreeBuilder builder,
		int sequence,
		string text,
		bool beginGroup,
		bool enabled,
		Func<Task> click)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxContextMenuItem>(0);
		builder.AddComponentParameter(1, "Text", text);
		if (beginGroup)
			builder.AddComponentParameter(2, "BeginGroup", true);
		builder.AddComponentParameter(3, "Enabled", enabled);
		builder.AddComponentParameter(4, "Click", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, click));
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Adds a narrow 32-pixel selection column that cannot be reordered. Its header checkbox
	/// selects or clears all rows.
	/// </summary>
	private static void BuildSelectionColumn(RenderTreeBuilder builder, int sequence)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxGridSelectionColumn>(0);
		builder.AddComponentParameter(1, "Width", "32");
		builder.AddComponentParameter(2, "MinWidth", 32);
		builder.AddComponentParameter(3, "AllowReorder", (bool?)false);
		builder.AddComponentParameter(4, "AllowSelectAll", true);
		builder.CloseComponent();
		builder.CloseRegion();
	}

	/// <summary>
	/// Adds a plain bound column. A null width skips the Width parameter and leaves sizing to the
	/// grid, while grouping is always disabled.
	/// </summary>
	private static void BuildDataColumn(
		RenderTreeBuilder builder,
		int sequence,
		string fieldName,
		string caption,
		string? width,
		int minWidth)
	{
		builder.OpenRegion(sequence);
		builder.OpenComponent<DxGridDataColumn>(0);
		builder.AddComponentParameter(1, "FieldName", fieldName);
		builder.AddComponentParameter(2, "Caption", caption);
		if (width != null)
			builder.AddComponentParameter(3, "Width", width);
		builder.AddComponentParameter(4, "MinWidth", minWidth);
		builder.AddComponentParameter(5, "AllowGroup", (bool?)false);
		builder.CloseComponent();
		builder.CloseRegion();
	}
}
