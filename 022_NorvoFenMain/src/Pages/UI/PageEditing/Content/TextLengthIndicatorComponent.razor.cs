/*
 * Shows a colored indicator telling whether a monitored text's trimmed length lies within the
 * range for its counting type, with a tooltip giving the numbers. The indication is recomputed
 * when the TextToMonitor setter runs and again after parameters are set. The second pass makes
 * sure the CountingType in effect is the one applied with all the other parameters.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Pages.UI.PageEditing.Content;

public sealed partial class TextLengthIndicatorComponent : RalvenorComponentBase
{
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        applyIndication();
    }

    [Inject]
    private MainFormContext Context { get; set; }

    private string _textToMonitor;
    private string indicatorCssStyle;
    private string toolTip;

    [Parameter]
    public string TextToMonitor
    {
        get => _textToMonitor;
        set
        {
            _textToMonitor = value;
            applyIndication();
        }
    }

    private void applyIndication()
    {
        // The length is taken after trimming and a null text counts as 0, so an empty title
        // reports as too short.
        int textLength = TextToMonitor?.Trim().Length ?? 0;

        int minChars, maxChars;
        switch (CountingType)
        {
            case TextLengthIndicatorCountingType.Title:
                minChars = 30;
                maxChars = 60;
                break;
            case TextLengthIndicatorCountingType.MetaDescription:
                minChars = 70;
                maxChars = 160;
                break;

            // Any other counting type hides the indicator and clears the tooltip.
            default:
                indicatorCssStyle = "opacity: 0";
                toolTip = null;
                return;
        }

        // Both bounds are inclusive: a 60-character title is fine and 61 is too long; a
        // 69-character meta description is too short.
        if (textLength >= minChars && textLength <= maxChars)
        {
            // Green.
            Color lu = Color.FromArgb(40, 199, 111);
            indicatorCssStyle = $"opacity: 1; color: #{lu.R:X2}{lu.G:X2}{lu.B:X2};";
            toolTip = $"Textlänge ist in Ordnung. Mindestens {minChars}, maximal {maxChars} Zeichen, aktuell {textLength} Zeichen.";
        }
        else
        {
            // Red.
            Color lu = Color.FromArgb(240, 92, 92);
            indicatorCssStyle = $"opacity: 1; color: #{lu.R:X2}{lu.G:X2}{lu.B:X2};";
            toolTip = textLength < minChars ? $"Text ist zu kurz. Mindestens {minChars} Zeichen, aktuell nur {textLength} Zeichen." : $"Text ist zu lang. Maximal {maxChars} Zeichen, aktuell {textLength} Zeichen.";
        }

        // Requests a rerender through the component's dispatcher; the returned task is not
        // awaited.
        InvokeAsync(new Action(StateHasChanged));
    }

    [Parameter]
    public string CssClass { get; set; }

    [Parameter]
    public TextLengthIndicatorCountingType CountingType { get; set; }
}
