/*
 * Shows a closing error view for a wizard. A summary block holds the title, an error icon,
 * optional message lines and, when Details is not blank, a toggle button. Below it, while toggled
 * open, a panel shows the details in a pre block with a copy button. The only internal state is
 * _isDetailsVisible, which the toggle's click handler flips. The button label, the details panel
 * and the summary CSS class are all read from it on the next render. Copying uses the Clipboard
 * and Toast members, which this class does not declare.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.UI.Shared;

/// <summary>
/// Zeigt einen abschließenden Fehlerzustand für einen beendeten Wizard.
/// </summary>
public class WizardFinishedErrorState : RalvenorComponentBase
{
    /// <summary>
    /// Starts false, so details are collapsed on first render. Being a field, not a parameter, it
    /// keeps its value when the parent passes new parameters.
    /// </summary>
    private bool _isDetailsVisible;

    /// <summary>
    /// Überschreibt den Titel des Fehlerzustands.
    /// </summary>
    [Parameter]
    public string? Title { get; set; }

    /// <summary>
    /// Fallback-Titel, falls kein expliziter Titel gesetzt wurde.
    /// </summary>
    [Parameter]
    public string? DefaultTitle { get; set; }

    /// <summary>
    /// Optionale Kurzbeschreibung unter dem Titel.
    /// </summary>
    [Parameter]
    public string? Message { get; set; }

    /// <summary>
    /// Optionale zusätzliche Hinweiszeile.
    /// </summary>
    [Parameter]
    public string? SecondaryMessage { get; set; }

    /// <summary>
    /// Einklappbare technische Details.
    /// </summary>
    [Parameter]
    public string? Details { get; set; }

    /// <summary>
    /// Bestimmt, ob der Fehlerzustand die volle Höhe nutzen soll.
    /// </summary>
    [Parameter]
    public bool FillHeight { get; set; } = true;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The root class depends only on FillHeight. The summary class also drops its fill
        // modifier while details are open. For example, with FillHeight true, one click on the
        // toggle changes the summary to the plain class.
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "class", RootCssClass);
        __builder.AddAttribute(2, "b-g6rv8v56xw");
        __builder.OpenElement(3, "div");
        __builder.AddAttribute(4, "class", SummaryCssClass);
        __builder.AddAttribute(5, "b-g6rv8v56xw");
        __builder.OpenElement(6, "h3");
        __builder.AddAttribute(7, "b-g6rv8v56xw");
        __builder.AddContent(8, ResolvedTitle);
        __builder.CloseElement();
        __builder.AddMarkupContent(9, "\r\n\t\t<i class=\"display-1 text-danger bi bi-x-circle\" b-g6rv8v56xw></i>");
        // Message and SecondaryMessage are each rendered only when they contain a non-whitespace
        // character; a string of spaces renders no paragraph.
        if (!string.IsNullOrWhiteSpace(Message))
        {
            __builder.OpenElement(10, "p");
            __builder.AddAttribute(11, "class", "wizard-finished-error-state__message text-break");
            __builder.AddAttribute(12, "b-g6rv8v56xw");
            __builder.AddContent(13, Message);
            __builder.CloseElement();
        }
        if (!string.IsNullOrWhiteSpace(SecondaryMessage))
        {
            __builder.OpenElement(14, "p");
            __builder.AddAttribute(15, "class", "wizard-finished-error-state__secondary text-muted");
            __builder.AddAttribute(16, "b-g6rv8v56xw");
            __builder.AddContent(17, SecondaryMessage);
            __builder.CloseElement();
        }
        // The toggle exists only for non-blank Details. Its label reads "Details anzeigen" while
        // collapsed and "Details ausblenden" after one click.
        if (HasDetails)
        {
            __builder.OpenElement(18, "button");
            __builder.AddAttribute(19, "class", "btn btn-link wizard-finished-error-state__details-toggle");
            __builder.AddAttribute(20, "type", "button");
            __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(21, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ToggleDetails));
            __builder.AddAttribute(22, "b-g6rv8v56xw");
            __builder.AddContent(23, _isDetailsVisible ? "Details ausblenden" : "Details anzeigen");
            __builder.CloseElement();
        }
        // Closes the summary div. The details panel below is its sibling inside the root div, not
        // nested in the summary.
        __builder.CloseElement();
        // HasDetails is checked again here. If Details turns blank while the panel is open, the
        // panel disappears although _isDetailsVisible stays true. A later non-blank Details then
        // shows it open again without a click.
        if (HasDetails && _isDetailsVisible)
        {
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "wizard-finished-error-state__details");
            __builder.AddAttribute(26, "b-g6rv8v56xw");
            __builder.OpenElement(27, "div");
            __builder.AddAttribute(28, "class", "wizard-finished-error-state__details-header");
            __builder.AddAttribute(29, "b-g6rv8v56xw");
            __builder.AddMarkupContent(30, "<div class=\"wizard-finished-error-state__details-title\" b-g6rv8v56xw>Fehlerdetails</div>\r\n\t\t\t\t");
            __builder.OpenElement(31, "button");
            __builder.AddAttribute(32, "class", "btn btn-outline-secondary btn-sm");
            __builder.AddAttribute(33, "type", "button");
            __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(34, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, CopyDetailsToClipboardAsync));
            __builder.AddAttribute(35, "b-g6rv8v56xw");
            __builder.AddMarkupContent(36, "<i class=\"bi bi-clipboard\" b-g6rv8v56xw></i> Kopieren\r\n\t\t\t\t");
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(37, "\r\n\t\t\t");
            __builder.OpenElement(38, "pre");
            __builder.AddAttribute(39, "class", "wizard-finished-error-state__details-content");
            __builder.AddAttribute(40, "b-g6rv8v56xw");
            // Details is added as text content, so it is HTML-encoded. The pre element keeps its
            // line breaks and spacing.
            __builder.AddContent(41, Details);
            __builder.CloseElement();
            __builder.CloseElement();
        }
        __builder.CloseElement();
    }

    /// <summary>
    /// Liefert den final anzuzeigenden Titel.
    /// </summary>
    private string ResolvedTitle
    {
        get
        {
            // A blank Title (null, empty or whitespace) falls through. DefaultTitle is used even
            // when empty or whitespace, and only a null DefaultTitle yields "Vorgang
            // fehlgeschlagen". For example, Title "  " with DefaultTitle "" gives an empty
            // heading.
            if (!string.IsNullOrWhiteSpace(Title))
                return Title;

            return DefaultTitle ?? "Vorgang fehlgeschlagen";
        }
    }

    /// <summary>
    /// Gibt an, ob technische Details vorhanden sind.
    /// </summary>
    private bool HasDetails => !string.IsNullOrWhiteSpace(Details);

    /// <summary>
    /// Stellt die CSS-Klasse der Root-Darstellung bereit.
    /// </summary>
    private string RootCssClass =>
        FillHeight
            ? "wizard-finished-error-state wizard-finished-error-state--fill"
            : "wizard-finished-error-state";

    /// <summary>
    /// Stellt die CSS-Klasse des sichtbaren Zusammenfassungsblocks bereit.
    /// </summary>
    private string SummaryCssClass =>
        FillHeight && !_isDetailsVisible
            ? "wizard-finished-error-state__summary wizard-finished-error-state__summary--fill"
            : "wizard-finished-error-state__summary";

    /// <summary>
    /// Schaltet die Details-Anzeige um.
    /// </summary>
    private void ToggleDetails()
    {
        // Only flips the flag. The new render comes from the event being handled through the
        // EventCallback bound to this component.
        _isDetailsVisible = !_isDetailsVisible;
    }

    /// <summary>
    /// Kopiert den Detailtext in die Zwischenablage.
    /// </summary>
    private async Task CopyDetailsToClipboardAsync()
    {
        // A null Details is copied as an empty string. The button is rendered only for non-blank
        // Details, so that case occurs only if Details changes between render and click.
        await Clipboard.WriteTextAsync(Details ?? string.Empty);

        // Runs after the awaited write returns. If the write throws, the method stops before the
        // toast and no success message appears.
        Toast.ShowSuccess("Fehlerdetails erfolgreich in Zwischenablage kopiert.");
    }
}
