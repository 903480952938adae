/*
 * Multi-line textarea bound to a string that writes the text into the model on every keystroke as
 * well as on change. Conversion never fails, because null becomes an empty string and no parse
 * validation message is ever produced.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.MainMaui.Components.Helper
{
    public class ZpInputTextArea : InputBase<string>
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "textarea");
            builder.AddMultipleAttributes(1, AdditionalAttributes);
            builder.AddAttribute(2, "class", CssClass);
            // The textarea shows CurrentValue directly, since a string needs no formatting.
            builder.AddAttribute(3, "value", BindConverter.FormatValue(CurrentValue));
            builder.AddAttribute(4, "onchange",
                EventCallback.Factory.CreateBinder<string>(
                    this,
                    __value => CurrentValueAsString = __value,
                    CurrentValueAsString ?? string.Empty));
            // oninput keeps the model current while typing, and the later onchange writes the
            // identical text once more.
            builder.AddAttribute(5, "oninput",
                EventCallback.Factory.CreateBinder<string>(
                    this,
                    __value => CurrentValueAsString = __value,
                    CurrentValueAsString ?? string.Empty));
            builder.CloseElement();
        }

        protected override bool TryParseValueFromString(
            string? value,
            out string result,
            [NotNullWhen(false)] out string? validationErrorMessage)
        {
            result = value ?? string.Empty;
            validationErrorMessage = null;
            return true;
        }
    }
}
