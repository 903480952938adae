/*
 * Shows a read-only, searchable table of keyboard shortcuts inside a Blazored modal, and the modal
 * always ends as cancelled. ShowShortcutsListComponent opens ShortcutsListComponent through the
 * modal service and waits for its result. The component renders a popup whose grid reads the fixed
 * shortcut list. The footer Close button, the popup's Closed event and disposal all lead to
 * HidePopupCancel. The shared didOkOrCancel flag lets the later paths skip cancelling once a
 * dismissal has begun. ShortcutModel is the grid's row type, and its Shortcut text is HTML markup.
 */
using System;
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Html;
using static Microsoft.AspNetCore.Razor.TagHelpers.TagHelperOutput;
using System.Threading.Tasks;
using NorvoFen.Main.UI.Modals;
using Blazored.Modal.Services;
using NorvoFen.Main.UI.Helper;
using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Program.ShortcutsList;

/// <summary>
/// The render tree is built by hand rather than from Razor markup. The sequence numbers given to
/// the builder must stay fixed per call site so Blazor's diffing can match frames between renders.
/// </summary>
public sealed class ShortcutsListComponent : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Set as soon as this component starts dismissing the modal. OnPopupClosed and DisposeAsync
    /// check it so they do not cancel again after a dismissal has already begun.
    /// </summary>
    private bool didOkOrCancel = false;

    /// <summary>
    /// Supplied by Blazored.Modal as a cascading value when the component is shown through
    /// IModalService. It is the handle used to cancel this modal.
    /// </summary>
    [CascadingParameter] BlazoredModalInstance BlazoredModal { get; set; } = default!;

    private async Task HidePopupCancel()
    {
        // The flag is set before the await, so a Closed event or disposal that happens during the
        // cancel already sees it and skips a second cancel.
        didOkOrCancel = true;
        await this.BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Hooked to the popup's Closed callback so that closing the popup from its own close button
    /// still cancels the modal and the awaiting caller gets a result.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    /// <summary>
    /// If the component is torn down before any dismissal has run, it still cancels the modal so
    /// that modalRef.Result completes.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
        {
            await HidePopupCancel();
        }
    }

    /// <summary>
    /// Expression-bodied, so each read builds a new list of the 26 entries, and the capacity
    /// matches that count. Command is plain text, while Shortcut holds HTML with kbd elements that
    /// the grid renders as markup.
    /// </summary>
    List<ShortcutModel> shortcuts => new(26)
    {
        new() {Command = "Suchen-Dialog öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>F</kbd>"},
        new() {Command = "Aktuelle Seite live im Browser öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>F5</kbd>"},
        new() {Command = "Aktuelle Seite erstellen", Shortcut = "<kbd>Strg</kbd> + <kbd>F6</kbd>"},
        new() {Command = "Website öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>O</kbd>"},
        new() {Command = "Artikel speichern (OK)", Shortcut = "<kbd>Strg</kbd> + <kbd>S</kbd>"},
        new() {Command = "Artikel schließen (Abbrechen)", Shortcut = "<kbd>Esc</kbd>"},
        new() {Command = "CSS-Eingabefeld öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>C</kbd>"},
        new() {Command = "Entwickler-Live-Modus", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>D</kbd>"},
        new() {Command = "Layout-Designer öffnen", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>L</kbd>"},
        new() {Command = "Website direkt öffnen (Durchsuchen)", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>O</kbd>"},
        new() {Command = "Projektordner im Windows-Explorer anzeigen", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>P</kbd>"},
        new() {Command = "Programmansicht (Browser) neu laden", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>R</kbd>"},
        new() {Command = "Layout-Änderungen übernehmen", Shortcut = "<kbd>Strg</kbd> + <kbd>Umschalt</kbd> + <kbd>T</kbd>"},
        new() {Command = "Interne Listen anzeigen", Shortcut = "<kbd>Strg</kbd> + <kbd>Alt</kbd> + <kbd>L</kbd>"},
        new() {Command = "Protokoll anzeigen", Shortcut = "<kbd>Strg</kbd> + <kbd>Alt</kbd> + <kbd>P</kbd>"},
        new() {Command = "Bearbeiten-Ansicht deaktivieren", Shortcut = "<kbd>Strg</kbd> -Taste gedrückt halten"},
        new() {Command = "Online-Handbuch im Browser öffnen", Shortcut = "<kbd>F1</kbd>"},
        new() {Command = "Aktuelle Seite lokal im Browser öffnen", Shortcut = "<kbd>F5</kbd>"},
        new() {Command = "Website erstellen", Shortcut = "<kbd>F6</kbd>"},
        new() {Command = "Website veröffentlichen", Shortcut = "<kbd>F7</kbd>"},
        new() {Command = "Spalten-Ansicht öffnen", Shortcut = "<kbd>F8</kbd>"},
        new() {Command = "Browser-Entwicklertools öffnen", Shortcut = "<kbd>F12</kbd>"},
        new() {Command = "Attribute-Verwaltung öffnen", Shortcut = "<kbd>Alt</kbd> + <kbd>1</kbd>"},
        new() {Command = "Bilder-Verwaltung öffnen", Shortcut = "<kbd>Alt</kbd> + <kbd>2</kbd>"},
        new() {Command = "Dateien-Verwaltung öffnen", Shortcut = "<kbd>Alt</kbd> + <kbd>3</kbd>"},
        new() {Command = "Shop-Artikel-Verwaltung öffnen", Shortcut = "<kbd>Alt</kbd> + <kbd>5</kbd>"},
    };

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Visible is fixed to true, so the popup shows for as long as the modal hosts this
        // component. CloseOnOutsideClick is false so stray clicks do not dismiss it.
        builder.OpenComponent<RalvenorDxPopup>(0);
        builder.AddComponentParameter(1, "AllowResize", true);
        builder.AddComponentParameter(2, "Visible", true);
        builder.AddComponentParameter(3, "ShowHeader", true);
        builder.AddComponentParameter(4, "ShowFooter", true);
        builder.AddComponentParameter(5, "ShowCloseButton", true);
        // Size limits come from CSS custom properties. The popup opens at the minimum width and
        // maximum height, and the user can resize or drag it within those bounds.
        builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
        builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
        builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
        builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
        builder.AddComponentParameter(11, "Height", "var(--zp-popup-max-height)");
        builder.AddComponentParameter(12, "AllowDrag", true);
        builder.AddComponentParameter(13, "Scrollable", true);
        builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
        // Routes the popup's Closed event to OnPopupClosed. The event args are not used, hence the
        // parameterless Func overload.
        builder.AddComponentParameter(15, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, new Func<Task>(OnPopupClosed)));

        builder.AddAttribute(16, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => headerBuilder =>
        {
            headerBuilder.AddMarkupContent(17, "Tastenkombinationen");
        }));

        builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => bodyBuilder =>
        {
            bodyBuilder.OpenElement(19, "div");
            bodyBuilder.AddAttribute(20, "class", "h-100");
            bodyBuilder.AddMarkupContent(21, "<div class=\"pb-3\">Für eine effiziente Bedienung stehen Ihnen folgende Tastenkombinationen zur Verfügung:</div>");

            bodyBuilder.OpenComponent<DxGrid>(22);
            // Each render reads the shortcuts property and so hands the grid a freshly built list.
            bodyBuilder.AddComponentParameter(23, "Data", shortcuts);
            bodyBuilder.AddComponentParameter(24, "CssClass", "h-100 zp-shortcuts-height");
            bodyBuilder.AddComponentParameter(25, "VirtualScrollingEnabled", true);
            bodyBuilder.AddComponentParameter(26, "ShowSearchBox", true);
            bodyBuilder.AddComponentParameter(27, "SearchBoxNullText", "Filtertext eingeben");
            // A page size of 1000 is far above the 26 rows, so every row fits on one page.
            bodyBuilder.AddComponentParameter(28, "PageSize", 1000);
            // ExactMatch treats the search text as one phrase. For example, "Website öffnen"
            // matches the row of that name but not "Website direkt öffnen".
            bodyBuilder.AddComponentParameter(29, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
            bodyBuilder.AddAttribute(30, "Columns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<DxGridDataColumn>(31);
                columnsBuilder.AddComponentParameter(32, "FieldName", "Command");
                columnsBuilder.AddComponentParameter(33, "Caption", "Befehl");
                // Rows are sorted by the Command text, so the displayed order differs from the
                // list order above.
                columnsBuilder.AddComponentParameter(34, "SortIndex", 1);
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<DxGridDataColumn>(36);
                columnsBuilder.AddComponentParameter(37, "FieldName", "Shortcut");
                columnsBuilder.AddComponentParameter(38, "Caption", "Tastenkombination");
                columnsBuilder.AddAttribute(39, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(cellData => cellBuilder =>
                {
                    // The row's Shortcut string is emitted as raw HTML so the kbd tags show as key
                    // elements. The cast holds because Data contains only ShortcutModel items.
                    cellBuilder.AddContent(40, new MarkupString(((ShortcutModel)cellData.DataItem).Shortcut));
                }));
                columnsBuilder.CloseComponent();
            }));
            bodyBuilder.AddAttribute(41, "EmptyDataAreaTemplate", (RenderFragment<GridEmptyDataAreaTemplateContext>)(emptyContext => emptyBuilder =>
            {
                emptyBuilder.OpenElement(42, "span");
                // Shown when no row matches the current search. The message text is taken from
                // DxGridHelper for this grid.
                emptyBuilder.AddContent(43, DxGridHelper.GetEmptyDataAreaMessage<ShortcutModel>(emptyContext.Grid));
                emptyBuilder.CloseElement();
            }));
            bodyBuilder.CloseComponent();

            bodyBuilder.CloseElement();
        }));

        builder.AddAttribute(44, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footerBuilder =>
        {
            footerBuilder.OpenElement(45, "button");
            footerBuilder.AddAttribute(46, "class", "btn btn-primary");
            // The footer button dismisses the modal as cancelled, just like the other close paths,
            // because this dialog has no OK result.
            footerBuilder.AddAttribute(47, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(HidePopupCancel)));
            footerBuilder.AddMarkupContent(48, "Schließen");
            footerBuilder.CloseElement();
        }));

        builder.CloseComponent();
    }
}

/// <summary>
/// Row type of the grid. The column FieldName values "Command" and "Shortcut" must match these
/// property names exactly.
/// </summary>
public sealed class ShortcutModel
{
    public required string Command { get; init; }
    public required string Shortcut { get; init; } = default!;
}

public static class ShortcutsListComponentHelper
{
    public static async Task<ModalResult> ShowShortcutsListComponent(this IModalService modal)
    {
        // The call is wrapped in ModalRefCountGuard.GuardCallAsync, and whatever that returns is
        // passed on. The inner lambda completes when the modal closes or is cancelled.
        return await ModalRefCountGuard.GuardCallAsync(async () =>
        {
            // UseCustomLayout leaves all framing to the popup the component draws itself, which is
            // why an empty title is passed to Show.
            var options = new ModalOptions { UseCustomLayout = true };
            var parameters = new ModalParameters();
            var modalRef = modal.Show<ShortcutsListComponent>(string.Empty, parameters, options);
            var result = await modalRef.Result;
            return result;
        });
    }
}
