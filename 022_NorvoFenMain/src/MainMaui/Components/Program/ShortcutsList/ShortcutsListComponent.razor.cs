/*
 * Shows a modal popup that lists the program's keyboard shortcuts in a searchable DevExpress grid.
 * The list is a fixed set of command/shortcut pairs, and the shortcut text holds `<kbd>` markup
 * that is rendered as raw HTML. The popup can be closed by the footer button, by its header close
 * button, or by the component being disposed. A `didOkOrCancel` flag makes sure the cascaded modal
 * instance is cancelled once, whichever of these paths runs first.
 */
using System.ComponentModel;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;

namespace NorvoFen.Main.MainMaui.Components.Program.ShortcutsList;

public sealed class ShortcutsListComponent : ComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Blazored supplies this when the component is shown through `IModalService`. It is the only
	/// way the component ends the modal and completes the caller's awaited result.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// Set before the modal is cancelled, so a later `Closed` event or disposal sees true and does
	/// not cancel again. It stays false until one of the close paths has run.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Shared close path for the footer button, the popup's `Closed` event and disposal. The flag
	/// is set before the await, so a `Closed` event raised while the cancel is still running skips
	/// its own cancel.
	/// </summary>
	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	
	/// <summary>
	/// Covers the popup's header close button, which does not go through `HidePopupCancel`.
	/// Example: the close button fires `Closed` with the flag false, so this method cancels; after
	/// the footer button the flag is already true and nothing happens.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// If the component is torn down without any close path having run, this still cancels the
	/// modal, so the caller awaiting `modalReference.Result` is not left waiting.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Expression-bodied, so a new list of 26 entries is built on every access, including each
	/// render of the body template. The grid sorts the rows itself, so the order here is not the
	/// display order.
	/// </summary>
	List<ShortcutModel> shortcuts =>
	[
		new() { Command = "Suchen-Dialog öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>F</kbd>"},
		new() { Command = "Aktuelle Seite live im Browser öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>F5</kbd>"},
		new() { Command = "Aktuelle Seite erstellen", Shortcut = "<kbd>Strg</kbd> + <kbd>F6</kbd>"},
		new() { Command = "Website öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>O</kbd>"},
		new() { Command = "Artikel speichern (OK)", Shortcut = "<kbd>Strg</kbd> + <kbd>S</kbd>"},
		new() { Command = "Artikel schließen (Abbrechen)", Shortcut = "<kbd>Esc</kbd>"},
		
		new() { Command = "CSS-Eingabefeld öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>C</kbd>"},
		new() { Command = "Entwickler-Live-Modus", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>D</kbd>"},
		new() { Command = "Layout-Designer öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>L</kbd>"},
		new() { Command = "Website direkt öffnen (Durchsuchen)", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>O</kbd>"},
		new() { Command = "Projektordner im Windows-Explorer anzeigen", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>P</kbd>"},
		new() { Command = "Programmansicht (Browser) neu laden", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>R</kbd>"},
		new() { Command = "Layout-Änderungen übernehmen", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>T</kbd>"},

		new() { Command = "Interne Listen anzeigen", Shortcut = "<kbd>Strg</kbd> + <kbd>Alt</kbd> + <kbd>L</kbd>"},
		new() { Command = "Protokoll anzeigen", Shortcut = "<kbd>Strg</kbd> + <kbd>Alt</kbd> + <kbd>P</kbd>"},

		new() { Command = "Bearbeiten-Ansicht deaktivieren", Shortcut = "<kbd>Strg</kbd> -Taste gedrückt halten"},

		new() { Command = "Online-Handbuch im Browser öffnen", Shortcut = "<kbd>F1</kbd>"},
		new() { Command = "Aktuelle Seite lokal im Browser öffnen", Shortcut = "<kbd>F5</kbd>"},
		new() { Command = "Website erstellen", Shortcut = "<kbd>F6</kbd>"},
		new() { Command = "Website veröffentlichen", Shortcut = "<kbd>F7</kbd>"},
		new() { Command = "Spalten-Ansicht öffnen", Shortcut = "<kbd>F8</kbd>"},
		new() { Command = "Browser-Entwicklertools öffnen", Shortcut = "<kbd>F12</kbd>"},

		new() { Command = "Attribute-Verwaltung öffnen", Shortcut = "<kbd>Alt</kbd> + <kbd>1</kbd>" },
		new() { Command = "Bilder-Verwaltung öffnen", Shortcut = "<kbd>Alt</kbd> + <kbd>2</kbd>" },
		new() { Command = "Dateien-Verwaltung öffnen", Shortcut = "<kbd>Alt</kbd> + <kbd>3</kbd>" },
		new() { Command = "Shop-Artikel-Verwaltung öffnen", Shortcut = "<kbd>Alt</kbd> + <kbd>5</kbd>" },

	];

	/// <summary>
	/// Sequence numbers are fixed literals that Blazor uses to diff renders. They must stay unique
	/// and in source order, so inserting a node needs new numbers, not reused ones.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		// With outside clicks ignored, the only close paths are the header close button, the
		// footer button and disposal, each of which reaches `HidePopupCancel`.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		// Routes the popup's own close into `OnPopupClosed`, so closing through the header button
		// still cancels the modal.
		builder.AddComponentParameter(15, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(16, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
		{
			header.AddMarkupContent(17, "\n\t\tTastenkombinationen\n\t");
		}));

		builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
		{
			body.OpenElement(19, "div");
			body.AddAttribute(20, "data-bs-theme", "light");
			body.AddMarkupContent(21, "<div class=\"pb-3\">\n\t\t\t\tFür eine effiziente Bedienung stehen Ihnen folgende Tastenkombinationen zur Verfügung:\n\t\t\t</div>\n\t\t\t");
			body.OpenComponent<DxGrid>(22);
			body.AddComponentParameter(23, "Data", shortcuts);
			body.AddComponentParameter(24, "CssClass", "h-100 zp-shortcuts-height");
			body.AddComponentParameter(25, "VirtualScrollingEnabled", true);
			body.AddComponentParameter(26, "ShowSearchBox", true);
			body.AddComponentParameter(27, "SearchBoxNullText", "Filtertext eingeben");
			// Page size is far above the 26 entries, so together with virtual scrolling every
			// shortcut stays in one scrollable list without paging.
			body.AddComponentParameter(28, "PageSize", 1000);
			// The search text is matched as one phrase rather than being split into separate
			// words, so typing "Seite öffnen" only matches commands that contain that exact
			// sequence.
			body.AddComponentParameter(29, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
			body.AddAttribute(30, "Columns", (RenderFragment)(columns =>
			{
				columns.OpenComponent<DxGridDataColumn>(31);
				columns.AddComponentParameter(32, "FieldName", nameof(ShortcutModel.Command));
				columns.AddComponentParameter(33, "Caption", "Befehl");
				// Giving the command column a sort index makes the grid order the rows by command
				// text.
				columns.AddComponentParameter(34, "SortIndex", 1);
				columns.CloseComponent();
				columns.AddMarkupContent(35, "\n\t\t\t\t\t");
				columns.OpenComponent<DxGridDataColumn>(36);
				columns.AddComponentParameter(37, "FieldName", nameof(ShortcutModel.Shortcut));
				columns.AddComponentParameter(38, "Caption", "Tastenkombination");
				columns.AddAttribute(39, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellData => cell =>
				{
					// Wrapping the value in `MarkupString` renders the `<kbd>` tags as HTML;
					// without it the tags would show as literal text.
					cell.AddContent(40, new MarkupString(((ShortcutModel)cellData.DataItem).Shortcut));
				}));
				columns.CloseComponent();
			}));
			// Shown when the search box filters out every row; the message text comes from
			// `DxGridHelper`.
			body.AddAttribute(41, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => empty =>
			{
				empty.OpenElement(42, "span");
				empty.AddContent(43, DxGridHelper.GetEmptyDataAreaMessage<ShortcutModel>(emptyContext.Grid));
				empty.CloseElement();
			}));
			body.CloseComponent();
			body.CloseElement();
		}));

		builder.AddAttribute(44, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
		{
			footer.OpenElement(45, "button");
			footer.AddAttribute(46, "class", "btn btn-primary");
			// Closing here goes through `HidePopupCancel`, so the caller receives a cancelled
			// result, the same as with the header close button.
			footer.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footer.AddMarkupContent(48, "Schließen");
			footer.CloseElement();
		}));

		builder.CloseComponent();
	}
}

/// <summary>
/// One grid row. `Shortcut` holds HTML markup, not plain text, because it is rendered unescaped in
/// the display template.
/// </summary>
public sealed class ShortcutModel
{
	public required string Command { get; init; }
	public required string Shortcut { get; init; }

}
