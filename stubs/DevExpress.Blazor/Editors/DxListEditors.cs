// Stand-in for the DevExpress Blazor list editors (DxComboBox, DxSelectBox, DxListBox, DxTagBox,
// DxDropDownBox): the data's items shown by TextFieldName, the chosen item's ValueFieldName (or
// the item itself, also where the value type is the item's type) handed on through the ...Changed callbacks.

using System.Linq.Expressions;
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public abstract class DxListEditorBase<TData, TValue> : DxEditorBase
{
    [Parameter] public IEnumerable<TData>? Data { get; set; }
    [Parameter] public string? TextFieldName { get; set; }
    [Parameter] public string? ValueFieldName { get; set; }
    [Parameter] public string? KeyFieldName { get; set; }
    [Parameter] public TValue Value { get; set; } = default!;
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }

    protected List<TData> Items => Data?.ToList() ?? new List<TData>();

    protected string TextOf(TData item) => DataItemHelper.GetText(item, TextFieldName);

    protected TValue ValueOf(TData item) =>
        string.IsNullOrEmpty(ValueFieldName) || typeof(TValue) == typeof(TData)
            ? DataItemHelper.ConvertTo<TValue>(item)!
            : DataItemHelper.ConvertTo<TValue>(DataItemHelper.GetValue(item, ValueFieldName))!;

    protected int IndexOfValue(TValue value) => Items.FindIndex(i => Equals(ValueOf(i), value));

    // Where the row is the value, two rows are the same value when their ValueFieldName is.
    protected bool SameValue(TValue a, TValue b) =>
        Equals(a, b) || typeof(TValue) == typeof(TData) && !string.IsNullOrEmpty(ValueFieldName) && a != null && b != null &&
        Equals(DataItemHelper.GetValue(a, ValueFieldName), DataItemHelper.GetValue(b, ValueFieldName));

    protected Task SetValueAsync(TValue value)
    {
        Value = value;
        return ValueChanged.InvokeAsync(value);
    }

    protected void RenderSelect(RenderTreeBuilder builder, string componentClass)
    {
        OpenEditor(builder, componentClass);
        builder.OpenElement(3, "select");
        AddInputAttributes(builder, componentClass + "-input");
        builder.AddAttribute(4, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
            int.TryParse(e.Value as string, out var index) && index >= 0 && index < Items.Count
                ? SetValueAsync(ValueOf(Items[index]))
                : SetValueAsync(default!)));
        builder.AddElementReferenceCapture(5, r => InputElement = r);
        var selected = IndexOfValue(Value);
        builder.OpenElement(6, "option");
        builder.AddAttribute(7, "value", "-1");
        builder.AddAttribute(8, "selected", selected < 0);
        builder.AddContent(9, NullText);
        builder.CloseElement();
        var items = Items;
        for (var i = 0; i < items.Count; i++)
        {
            builder.OpenElement(10, "option");
            builder.AddAttribute(11, "value", i.ToString());
            builder.AddAttribute(12, "selected", i == selected);
            builder.AddContent(13, TextOf(items[i]));
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }
}

public class DxComboBox<TData, TValue> : DxListEditorBase<TData, TValue>
{
    private readonly string _listId = "dxbl-combo-" + Guid.NewGuid().ToString("N");

    [Parameter] public string? Text { get; set; }
    [Parameter] public EventCallback<string> TextChanged { get; set; }
    [Parameter] public Expression<Func<string>>? TextExpression { get; set; }
    [Parameter] public bool AllowUserInput { get; set; }
    [Parameter] public ListSearchMode SearchMode { get; set; }

    private async Task onInputAsync(ChangeEventArgs e)
    {
        Text = e.Value as string ?? string.Empty;
        await TextChanged.InvokeAsync(Text);
        var match = Items.FindIndex(i => string.Equals(TextOf(i), Text, StringComparison.CurrentCultureIgnoreCase));
        if (match >= 0)
        {
            await SetValueAsync(ValueOf(Items[match]));
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!AllowUserInput)
        {
            RenderSelect(builder, "dxbl-combobox");
            return;
        }

        var selected = IndexOfValue(Value);
        OpenEditor(builder, "dxbl-combobox");
        builder.OpenElement(3, "input");
        AddInputAttributes(builder, "dxbl-combobox-input");
        builder.AddAttribute(4, "list", _listId);
        builder.AddAttribute(5, "value", Text ?? (selected >= 0 ? TextOf(Items[selected]) : null));
        builder.AddAttribute(6, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onInputAsync));
        builder.AddElementReferenceCapture(7, r => InputElement = r);
        builder.CloseElement();
        builder.OpenElement(8, "datalist");
        builder.AddAttribute(9, "id", _listId);
        foreach (var item in Items)
        {
            builder.OpenElement(10, "option");
            builder.AddAttribute(11, "value", TextOf(item));
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }
}

public class DxSelectBox<TData, TValue> : DxListEditorBase<TData, TValue>
{
    [Parameter] public bool Disabled { get; set; }

    protected override void OnParametersSet() => Enabled = !Disabled && Enabled;

    protected override void BuildRenderTree(RenderTreeBuilder builder) => RenderSelect(builder, "dxbl-select-box");
}

public class ListBoxItemDisplayTemplateContext<TData>
{
    internal ListBoxItemDisplayTemplateContext(TData dataItem, string displayText)
    {
        DataItem = dataItem;
        DisplayText = displayText;
    }

    public TData DataItem { get; }
    public string DisplayText { get; }
}

public class ListBoxEmptyDataAreaTemplateContext
{
    public bool IsDataLoading { get; internal set; }
}

public class DxListBox<TData, TValue> : DxListEditorBase<TData, TValue>
{
    [Parameter] public IEnumerable<TValue>? Values { get; set; }
    [Parameter] public EventCallback<IEnumerable<TValue>> ValuesChanged { get; set; }
    [Parameter] public Expression<Func<IEnumerable<TValue>>>? ValuesExpression { get; set; }
    [Parameter] public ListBoxSelectionMode SelectionMode { get; set; } = ListBoxSelectionMode.Single;
    [Parameter] public bool ShowCheckboxes { get; set; }
    [Parameter] public bool ShowSelectAllCheckbox { get; set; }
    [Parameter] public RenderFragment<ListBoxItemDisplayTemplateContext<TData>>? ItemDisplayTemplate { get; set; }
    [Parameter] public RenderFragment<ListBoxEmptyDataAreaTemplateContext>? EmptyDataAreaTemplate { get; set; }

    private bool isSelected(TData item) =>
        SelectionMode == ListBoxSelectionMode.Multiple
            ? Values?.Any(v => SameValue(v, ValueOf(item))) == true
            : Equals(ValueOf(item), Value);

    private async Task setValuesAsync(IEnumerable<TValue> values)
    {
        Values = values.ToList();
        await ValuesChanged.InvokeAsync(Values);
    }

    private async Task onItemClickAsync(TData item)
    {
        if (!Enabled || ReadOnly || SelectionMode == ListBoxSelectionMode.None)
        {
            return;
        }

        var value = ValueOf(item);
        if (SelectionMode == ListBoxSelectionMode.Multiple)
        {
            var values = (Values ?? Enumerable.Empty<TValue>()).ToList();
            var index = values.FindIndex(v => SameValue(v, value));
            if (index >= 0)
            {
                values.RemoveAt(index);
            }
            else
            {
                values.Add(value);
            }

            await setValuesAsync(values);
            return;
        }

        await SetValueAsync(value);
        await setValuesAsync(new[] { value });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var items = Items;
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", ClassNames("dxbl-listbox", Enabled ? null : "dxbl-disabled"));
        builder.AddAttribute(4, "role", "listbox");

        if (items.Count == 0 && EmptyDataAreaTemplate != null)
        {
            builder.AddContent(5, EmptyDataAreaTemplate(new ListBoxEmptyDataAreaTemplateContext()));
        }

        if (ShowSelectAllCheckbox && SelectionMode == ListBoxSelectionMode.Multiple && items.Count > 0)
        {
            builder.OpenElement(6, "label");
            builder.AddAttribute(7, "class", "dxbl-listbox-select-all");
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "type", "checkbox");
            builder.AddAttribute(10, "checked", items.All(isSelected));
            builder.AddAttribute(11, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e =>
                setValuesAsync(e.Value is true ? items.Select(ValueOf) : Enumerable.Empty<TValue>())));
            builder.CloseElement();
            builder.CloseElement();
        }

        foreach (var item in items)
        {
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "role", "option");
            builder.AddAttribute(14, "class", isSelected(item) ? "dxbl-listbox-item dxbl-active" : "dxbl-listbox-item");
            builder.AddAttribute(15, "aria-selected", isSelected(item));
            builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onItemClickAsync(item)));
            if (ShowCheckboxes)
            {
                builder.OpenElement(17, "input");
                builder.AddAttribute(18, "type", "checkbox");
                builder.AddAttribute(19, "checked", isSelected(item));
                builder.AddAttribute(20, "tabindex", "-1");
                builder.CloseElement();
            }

            if (ItemDisplayTemplate != null)
            {
                builder.AddContent(21, ItemDisplayTemplate(new ListBoxItemDisplayTemplateContext<TData>(item, TextOf(item))));
            }
            else
            {
                builder.AddContent(22, TextOf(item));
            }

            builder.CloseElement();
        }

        builder.CloseElement();
    }
}

public class DxTagBox<TData, TValue> : DxListEditorBase<TData, TValue>
{
    private readonly string _listId = "dxbl-tagbox-" + Guid.NewGuid().ToString("N");

    [Parameter] public IEnumerable<string>? Tags { get; set; }
    [Parameter] public EventCallback<IEnumerable<string>> TagsChanged { get; set; }
    [Parameter] public Expression<Func<IEnumerable<string>>>? TagsExpression { get; set; }
    [Parameter] public bool AllowCustomTags { get; set; }

    private Task setTagsAsync(List<string> tags)
    {
        Tags = tags;
        return TagsChanged.InvokeAsync(tags);
    }

    private Task onAddAsync(ChangeEventArgs e)
    {
        var text = (e.Value as string)?.Trim();
        var tags = (Tags ?? Enumerable.Empty<string>()).ToList();
        if (string.IsNullOrEmpty(text) || tags.Contains(text) ||
            (!AllowCustomTags && !Items.Any(i => TextOf(i) == text)))
        {
            return Task.CompletedTask;
        }

        tags.Add(text);
        return setTagsAsync(tags);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenEditor(builder, "dxbl-tagbox");
        foreach (var tag in Tags ?? Enumerable.Empty<string>())
        {
            builder.OpenElement(3, "span");
            builder.AddAttribute(4, "class", "dxbl-tag");
            builder.AddContent(5, tag);
            builder.OpenElement(6, "button");
            builder.AddAttribute(7, "type", "button");
            builder.AddAttribute(8, "disabled", !Enabled || ReadOnly);
            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                setTagsAsync((Tags ?? Enumerable.Empty<string>()).Where(t => t != tag).ToList())));
            builder.AddContent(10, "×");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.OpenElement(11, "input");
        AddInputAttributes(builder, "dxbl-tagbox-input");
        builder.AddAttribute(12, "list", _listId);
        builder.AddAttribute(13, "value", string.Empty);
        builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, onAddAsync));
        builder.AddElementReferenceCapture(15, r => InputElement = r);
        builder.CloseElement();
        builder.OpenElement(16, "datalist");
        builder.AddAttribute(17, "id", _listId);
        foreach (var item in Items)
        {
            builder.OpenElement(18, "option");
            builder.AddAttribute(19, "value", TextOf(item));
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }
}

public class DropDownBoxTemplateContext
{
    internal DropDownBoxTemplateContext(DxDropDownBox dropDownBox) => DropDownBox = dropDownBox;
    public DxDropDownBox DropDownBox { get; }
}

public class DxDropDownBox : DxEditorBase
{
    private bool _dropDownVisible;

    [Parameter] public object? Value { get; set; }
    [Parameter] public EventCallback<object> ValueChanged { get; set; }
    [Parameter] public RenderFragment<DropDownBoxTemplateContext>? DropDownBodyTemplate { get; set; }
    [Parameter] public EventCallback<bool> DropDownVisibleChanged { get; set; }
    [Parameter] public DropDownWidthMode DropDownWidthMode { get; set; }

    public async Task SetValueAsync(object? value)
    {
        Value = value;
        await ValueChanged.InvokeAsync(value);
        await InvokeStateChangedAsync();
    }

    public Task ShowDropDownAsync() => setDropDownVisibleAsync(true);
    public Task HideDropDownAsync() => setDropDownVisibleAsync(false);

    private async Task setDropDownVisibleAsync(bool visible)
    {
        _dropDownVisible = visible;
        await DropDownVisibleChanged.InvokeAsync(visible);
        await InvokeStateChangedAsync();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenEditor(builder, "dxbl-dropdown-box");
        builder.OpenElement(3, "input");
        AddInputAttributes(builder, "dxbl-dropdown-box-input");
        builder.AddAttribute(4, "readonly", true);
        builder.AddAttribute(5, "value", Convert.ToString(Value));
        builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => setDropDownVisibleAsync(!_dropDownVisible)));
        builder.AddElementReferenceCapture(7, r => InputElement = r);
        builder.CloseElement();
        if (_dropDownVisible && DropDownBodyTemplate != null)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "dxbl-dropdown-box-body");
            builder.AddContent(10, DropDownBodyTemplate(new DropDownBoxTemplateContext(this)));
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
