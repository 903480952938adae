// Stand-in for the common part of the DevExpress Blazor data editors: enabled and read-only
// state, the input's id and placeholder, and focusing the input.

using DevExpress.Blazor.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DevExpress.Blazor;

public abstract class DxEditorBase : DxComponentBase
{
    protected ElementReference InputElement;

    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public string? InputId { get; set; }
    [Parameter] public string? InputCssClass { get; set; }
    [Parameter] public string? NullText { get; set; }
    [Parameter] public DataEditorClearButtonDisplayMode ClearButtonDisplayMode { get; set; } = DataEditorClearButtonDisplayMode.Never;
    [Parameter] public bool? ValidationEnabled { get; set; }
    [Parameter] public BindValueMode BindValueMode { get; set; } = BindValueMode.OnLostFocus;

    public ValueTask FocusAsync() => InputElement.FocusAsync();

    /// <summary>The input's event that hands on the value: every keystroke or leaving the input.</summary>
    protected string ValueEventName => BindValueMode == BindValueMode.OnLostFocus ? "onchange" : "oninput";

    protected void AddInputAttributes(RenderTreeBuilder builder, string inputClass)
    {
        builder.AddMultipleAttributes(100, Attributes);
        builder.AddAttribute(101, "id", InputId);
        builder.AddAttribute(102, "class", string.Join(" ", new[] { inputClass, InputCssClass }.Where(c => !string.IsNullOrWhiteSpace(c))));
        builder.AddAttribute(103, "placeholder", NullText);
        builder.AddAttribute(104, "disabled", !Enabled);
        builder.AddAttribute(105, "readonly", ReadOnly);
    }

    protected void OpenEditor(RenderTreeBuilder builder, string componentClass)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "id", Id);
        builder.AddAttribute(2, "class", ClassNames(componentClass, Enabled ? null : "dxbl-disabled"));
    }
}

/// <summary>The value a spin editor is about to take; a handler may change it.</summary>
public class ParameterValueChangingEventArgs<T> : EventArgs
{
    public ParameterValueChangingEventArgs(T oldValue, T newValue)
    {
        OldValue = oldValue;
        NewValue = newValue;
    }

    public T OldValue { get; }
    public T NewValue { get; set; }
}
