/*
 * Shows a coloured dot whose colour and tooltip tell whether a monitored text's trimmed length
 * lies in the allowed range for its counting type. Setting TextToMonitor recomputes the style and
 * tooltip, and so does every parameter update; each recompute then requests a re-render.
 * BuildRenderTree emits a div with the given CSS class around a single icon element that carries
 * that style and tooltip.
 */
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.MainWindow.Context;

using System.Drawing;
using System.Threading.Tasks;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.MainMaui.Components.Pages.PageEditing.Content
{
    public sealed class TextLengthIndicatorComponent : RalvenorComponentBase
    {
        [Parameter]
        public string TextToMonitor
        {
            get => textToMonitor;
            // The setter recomputes immediately, using whatever CountingType is set at that
            // moment.
            set
            {
                textToMonitor = value;
                applyIndication();
            }
        }
        [Parameter]
        public string CssClass { get; set; }

        [Parameter]
        public TextLengthIndicatorCountingType CountingType { get; set; }

        [Inject]
        private MainFormContext Context { get; set; }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Recomputing after all parameters are set means a change to CountingType alone also
            // updates the dot.
            applyIndication();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", CssClass);

            builder.OpenElement(2, "i");
            builder.AddAttribute(3, "class", "bi bi-circle-fill");
            builder.AddAttribute(4, "style", indicatorCssStyle);
            builder.AddAttribute(5, "title", toolTip);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Length is measured after trimming, and null text counts as 0. Title allows 30 to 60
        /// characters and MetaDescription 70 to 160, both bounds inclusive. Any other counting type
        /// hides the dot and clears the tooltip. For example, a 25-character title is red with the
        /// too-short tooltip, 45 is green, and 61 is red with the too-long tooltip.
        /// </summary>
        private void applyIndication()
        {
            var textLength = TextToMonitor?.Trim().Length ?? 0;

            int min, max;
            switch (CountingType)
            {
                case TextLengthIndicatorCountingType.Title:
                    min = 30;
                    max = 60;
                    break;
                case TextLengthIndicatorCountingType.MetaDescription:
                    min = 70;
                    max = 160;
                    break;
                default:
                    indicatorCssStyle = "opacity: 0";
                    toolTip = null;
                    return;
            }

            if (textLength >= min && textLength <= max)
            {
                var color = System.Drawing.Color.Green;
                // The colour's components are written as a #RRGGBB hex string.
                indicatorCssStyle = $"opacity: 1; color: #{color.R:X2}{color.G:X2}{color.B:X2};";
                toolTip = $"Textlänge ist in Ordnung. Mindestens {min}, maximal {max} Zeichen, aktuell {textLength} Zeichen.";
            }
            else
            {
                var color = System.Drawing.Color.Red;
                indicatorCssStyle = $"opacity: 1; color: #{color.R:X2}{color.G:X2}{color.B:X2};";

                if (textLength < min)
                {
                    toolTip = $"Text ist zu kurz. Mindestens {min} Zeichen, aktuell nur {textLength} Zeichen.";
                }
                else
                {
                    toolTip = $"Text ist zu lang. Maximal {max} Zeichen, aktuell {textLength} Zeichen.";
                }
            }

            // The re-render goes through InvokeAsync because this method can also run from the
            // property setter; the returned task is not awaited.
            _ = InvokeAsync(StateHasChanged);
        }

        private string textToMonitor, indicatorCssStyle, toolTip;
    }
}
