// Stand-in for the DevExpress Blazor value editors (DxSpinEdit, DxCheckBox, DxDateEdit,
// DxTimeEdit): HTML inputs of the matching type whose value is converted to the bound type and
// handed on through the ...Changed callback.

using System.Globalization;
using System.Linq.Expressions;
using DevExpress.Blazor.Internal;
using DevExpress.Blazor.Scheduler.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DevExpress.Blazor;

public class DxSpinEdit<T> : DxEditorBase
{
    [Parameter] public T Value { get; set; } = default!;
    [Parameter] public EventCallback<T> ValueChanged { get; set; }
    [Parameter] public Expression<Func<T>>? ValueExpression { get; set; }
    [Parameter] public Action<ParameterValueChangingEventArgs<T>>? ValueChanging { get; set; }
    [Parameter] public T? MinValue { get; set; }
    [Parameter] public T? MaxValue { get; set; }
    [Parameter] public string? DisplayFormat { get; set; }
    [Parameter] public string? Mask { get; set; }

    private async Task onValueAsync(ChangeEventArgs e)
    {
        var text = e.Value as string;
        T newValue;
        if (string.IsNullOrWhiteSpace(text))
        {
            newValue = default!;
        }
        else if (!decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out var number))
        {
            return;
        }
        else
        {
            if (MinValue != null && number < Convert.ToDecimal(MinValue, CultureInfo.InvariantCulture))
            {
                number = Convert.ToDecimal(MinValue, CultureInfo.InvariantCulture);
            }

            if (MaxValue != null && number > Convert.ToDecimal(MaxValue, CultureInfo.InvariantCulture))
            {
                number = Convert.ToDecimal(MaxValue, CultureInfo.InvariantCulture);
            }

            newValue = DataItemHelper.ConvertTo<T>(number)!;
        }

        if (ValueChanging != null)
        {
            var args = new ParameterValueChangingEventArgs<T>(Value, newValue);
            ValueChanging(args);
            newValue = args.NewValue;
        }

        Value = newValue;
        await ValueChanged.InvokeAsync(newValue);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenEditor(builder, "dxbl-spin-edit");
        builder.OpenElement(3, "input");
        AddInputAttributes(builder, "dxbl-spin-edit-input");
        builder.AddAttribute(4, "type", "number");
        builder.AddAttribute(5, "min", MinValue == null ? null : Convert.ToString(MinValue, CultureInfo.InvariantCulture));
        builder.AddAttribute(6, "max", MaxValue == null ? null : Convert.ToString(MaxValue, CultureInfo.InvariantCulture));
        builder.AddAttribute(7, "value", Value == null ? null : Convert.ToString(Value, CultureInfo.InvariantCulture));
        builder.AddAttribute(8, ValueEventName, EventCallback.Factory.Create<ChangeEventArgs>(this, onValueAsync));
        builder.AddElementReferenceCapture(9, r => InputElement = r);
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class DxCheckBox<T> : DxEditorBase
{
    [Parameter] public T Checked { get; set; } = default!;
    [Parameter] public EventCallback<T> CheckedChanged { get; set; }
    [Parameter] public Expression<Func<T>>? CheckedExpression { get; set; }
    /// <summary>Bound like Checked, by the callers that bind the value under this name.</summary>
    [Parameter] public T Value { get; set; } = default!;
    [Parameter] public EventCallback<T> ValueChanged { get; set; }
    [Parameter] public Expression<Func<T>>? ValueExpression { get; set; }
    [Parameter] public CheckType CheckType { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    private bool usesValue => ValueChanged.HasDelegate && !CheckedChanged.HasDelegate;

    private async Task onChangeAsync(ChangeEventArgs e)
    {
        var value = DataItemHelper.ConvertTo<T>(e.Value is true)!;
        if (usesValue)
        {
            Value = value;
            await ValueChanged.InvokeAsync(value);
        }
        else
        {
            Checked = value;
            await CheckedChanged.InvokeAsync(value);
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "id", Id);
        builder.AddAttribute(2, "class", ClassNames(CheckType == CheckType.Switch ? "dxbl-toggle-switch" : "dxbl-checkbox"));
        builder.OpenElement(3, "input");
        AddInputAttributes(builder, "dxbl-checkbox-input");
        builder.AddAttribute(4, "type", "checkbox");
        builder.AddAttribute(5, "role", CheckType == CheckType.Switch ? "switch" : null);
        builder.AddAttribute(6, "checked", Equals(usesValue ? Value : Checked, true));
        builder.AddAttribute(7, "disabled", !Enabled || ReadOnly);
        builder.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onChangeAsync));
        builder.AddElementReferenceCapture(9, r => InputElement = r);
        builder.CloseElement();
        builder.AddContent(10, ChildContent);
        builder.CloseElement();
    }
}

public class DxDateEdit<T> : DxEditorBase
{
    [Parameter] public T Date { get; set; } = default!;
    [Parameter] public EventCallback<T> DateChanged { get; set; }
    [Parameter] public Expression<Func<T>>? DateExpression { get; set; }
    [Parameter] public string? DisplayFormat { get; set; }
    [Parameter] public bool ShowTime { get; set; }
    [Parameter] public bool TimeSectionVisible { get; set; }

    private bool withTime => ShowTime || TimeSectionVisible;

    private Task onDateAsync(ChangeEventArgs e)
    {
        Date = DateTimeValueConverter.FromInput<T>(e.Value as string);
        return DateChanged.InvokeAsync(Date);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenEditor(builder, "dxbl-date-edit");
        builder.OpenElement(3, "input");
        AddInputAttributes(builder, "dxbl-date-edit-input");
        builder.AddAttribute(4, "type", withTime ? "datetime-local" : "date");
        builder.AddAttribute(5, "value", DateTimeValueConverter.ToInput(Date, withTime));
        builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onDateAsync));
        builder.AddElementReferenceCapture(7, r => InputElement = r);
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class DxTimeEdit<T> : DxEditorBase
{
    [Parameter] public T Time { get; set; } = default!;
    [Parameter] public EventCallback<T> TimeChanged { get; set; }
    [Parameter] public Expression<Func<T>>? TimeExpression { get; set; }

    private Task onTimeAsync(ChangeEventArgs e)
    {
        Time = DateTimeValueConverter.FromTimeInput<T>(e.Value as string);
        return TimeChanged.InvokeAsync(Time);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenEditor(builder, "dxbl-time-edit");
        builder.OpenElement(3, "input");
        AddInputAttributes(builder, "dxbl-time-edit-input");
        builder.AddAttribute(4, "type", "time");
        builder.AddAttribute(5, "value", DateTimeValueConverter.ToTimeInput(Time));
        builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onTimeAsync));
        builder.AddElementReferenceCapture(7, r => InputElement = r);
        builder.CloseElement();
        builder.CloseElement();
    }
}
