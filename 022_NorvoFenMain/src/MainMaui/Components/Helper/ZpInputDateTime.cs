/*
 * Form input for DateTime or DateTimeOffset values, nullable or not, rendered as an HTML
 * datetime-local input and bound through InputBase's string conversion. Values are written in
 * invariant culture with seconds, and browser text is accepted with or without seconds. Any other
 * TValue throws when a value is parsed. A failed parse yields ParsingErrorMessage with the field
 * name in place of {0}.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace NorvoFen.Main.MainMaui.Components.Helper
{
    public class ZpInputDateTime<TValue>
        : InputBase<TValue>
    {
        [Parameter] public string ParsingErrorMessage { get; set; }
            = "The {0} field must be a date.";

        /// <summary>
        /// Parsing tries the form without seconds first, then the form with seconds, while
        /// formatting always uses the form with seconds at index 1.
        /// </summary>
        private static readonly string[] DateFormats = ["yyyy-MM-ddTHH:mm", "yyyy-MM-ddTHH:mm:ss"];

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "input");
            builder.AddMultipleAttributes(1, AdditionalAttributes);
            builder.AddAttribute(2, "type", "datetime-local");
            builder.AddAttribute(3, "class", CssClass);
            // The shown text comes from CurrentValueAsString, which calls FormatValueAsString. On
            // change, the raw text is written back through CurrentValueAsString, which calls
            // TryParseValueFromString and records any validation message.
            builder.AddAttribute(4, "value",
                BindConverter.FormatValue(CurrentValueAsString));
            builder.AddAttribute(5, "onchange",
                EventCallback.Factory.CreateBinder(this,
                    value => CurrentValueAsString = value,
                    CurrentValueAsString ?? string.Empty));
            builder.CloseElement();
        }

        /// <summary>
        /// Null or any value that is neither DateTime nor DateTimeOffset formats as null.
        /// </summary>
        protected override string? FormatValueAsString(TValue? value) => value switch
        {
            DateTime dateTime => BindConverter.FormatValue(dateTime, DateFormats[1], CultureInfo.InvariantCulture),
            DateTimeOffset dateTimeOffset => BindConverter.FormatValue(dateTimeOffset, DateFormats[1], CultureInfo.InvariantCulture),
            _ => null
        };

        protected override bool TryParseValueFromString(
            string? value,
            out TValue result,
            [NotNullWhen(false)] out string? validationErrorMessage)
        {
            // Nullable types are unwrapped, so DateTime? is parsed as DateTime.
            var nullableType = Nullable.GetUnderlyingType(typeof(TValue));
            var targetType = nullableType ?? typeof(TValue);

            bool success;

            if (targetType == typeof(DateTime))
            {
                success = TryParseDateTime(value, out result);
            }
            else if (targetType == typeof(DateTimeOffset))
            {
                success = TryParseDateTimeOffset(value, out result);
            }
            else
            {
                // Throws instead of reporting a validation error, so an unsupported TValue fails
                // at the first parse.
                throw new InvalidOperationException(
                    $"The type '{targetType}' is not a supported date type.");
            }

            if (success)
            {
                validationErrorMessage = null;
                return true;
            }

            // For a field named Start, the default message reads "The Start field must be a
            // date.".
            validationErrorMessage = string.Format(
                ParsingErrorMessage, FieldIdentifier.FieldName);
            return false;
        }

        private static bool TryParseDateTime(string? value, out TValue result)
        {
            // Each format is tried in turn, and the first one that converts wins.
            foreach (var format in DateFormats)
                if (BindConverter.TryConvertToDateTime(
                        value, CultureInfo.InvariantCulture, format, out var date))
                {
                    // A boxed DateTime unboxes to both DateTime and DateTime?, so this cast serves
                    // both kinds of TValue.
                    result = (TValue)(object)date;
                    return true;
                }

            result = default!;
            return false;
        }

        private static bool TryParseDateTimeOffset(string? value, out TValue result)
        {
            foreach (var format in DateFormats)
                if (BindConverter.TryConvertToDateTimeOffset(
                        value, CultureInfo.InvariantCulture, format, out var date))
                {
                    result = (TValue)(object)date;
                    return true;
                }

            result = default!;
            return false;
        }
    }
}
