// Stand-in for the DevExpress Blazor text editors (DxTextBox, DxMemo) and their buttons
// (DxEditorButton): an input or textarea whose text is handed on through TextChanged.

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;

namespace DevExpress.Blazor;

public class DxTextBox : DxEditorBase
{
    [Parameter] public string? Text { get; set; }
    [Parameter] public EventCallback<string> TextChanged { get; set; }
    [Parameter] public Expression<Func<string>>? TextExpression { get; set; }
    [Parameter] public bool Password { get; set; }
    [Parameter] public RenderFragment? Buttons { get; set; }

    private Task onTextAsync(ChangeEventArgs e)
    {
        Text = e.Value as string ?? string.Empty;
        return TextChanged.InvokeAsync(Text);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenEditor(builder, "dxbl-text-edit");
        builder.OpenElement(3, "input");
        AddInputAttributes(builder, "dxbl-text-edit-input");
        builder.AddAttribute(4, "type", Password ? "password" : Attributes?.GetValueOrDefault("type") as string ?? "text");
        builder.AddAttribute(5, "value", Text);
        builder.AddAttribute(6, ValueEventName, EventCallback.Factory.Create<ChangeEventArgs>(this, onTextAsync));
        builder.AddElementReferenceCapture(7, r => InputElement = r);
        builder.CloseElement();
        if (ClearButtonDisplayMode == DataEditorClearButtonDisplayMode.Auto && !string.IsNullOrEmpty(Text) && Enabled && !ReadOnly)
        {
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            builder.AddAttribute(10, "class", "dxbl-edit-btn-clear");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onTextAsync(new ChangeEventArgs { Value = string.Empty })));
            builder.AddContent(12, "×");
            builder.CloseElement();
        }

        builder.AddContent(13, Buttons);
        builder.CloseElement();
    }
}

public class DxMemo : DxEditorBase
{
    [Parameter] public string? Text { get; set; }
    [Parameter] public EventCallback<string> TextChanged { get; set; }
    [Parameter] public Expression<Func<string>>? TextExpression { get; set; }
    [Parameter] public int Rows { get; set; } = 2;
    [Parameter] public MemoResizeMode ResizeMode { get; set; }

    private Task onTextAsync(ChangeEventArgs e)
    {
        Text = e.Value as string ?? string.Empty;
        return TextChanged.InvokeAsync(Text);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        OpenEditor(builder, "dxbl-memo");
        builder.OpenElement(3, "textarea");
        AddInputAttributes(builder, "dxbl-memo-input");
        builder.AddAttribute(4, "rows", Rows);
        builder.AddAttribute(5, "style", ResizeMode switch
        {
            MemoResizeMode.Disabled or MemoResizeMode.None => "resize:none",
            MemoResizeMode.Vertical => "resize:vertical",
            MemoResizeMode.Horizontal => "resize:horizontal",
            _ => null
        });
        builder.AddAttribute(6, "value", Text);
        builder.AddAttribute(7, ValueEventName, EventCallback.Factory.Create<ChangeEventArgs>(this, onTextAsync));
        builder.AddElementReferenceCapture(8, r => InputElement = r);
        builder.CloseElement();
        builder.CloseElement();
    }
}

public class DxEditorButton : Base.DxComponentBase
{
    [Parameter] public EventCallback<MouseEventArgs> Click { get; set; }
    [Parameter] public string? IconCssClass { get; set; }
    [Parameter] public string? Text { get; set; }
    [Parameter] public string? Tooltip { get; set; }
    [Parameter] public EditorButtonPosition Position { get; set; } = EditorButtonPosition.Right;
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool Visible { get; set; } = true;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!Visible)
        {
            return;
        }

        builder.OpenElement(0, "button");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "type", "button");
        builder.AddAttribute(3, "class", ClassNames("dxbl-edit-btn",
            Position is EditorButtonPosition.Left or EditorButtonPosition.Start ? "dxbl-edit-btn-left" : null));
        builder.AddAttribute(4, "title", Tooltip);
        builder.AddAttribute(5, "disabled", !Enabled);
        builder.AddAttribute(6, "onclick", Click);
        if (!string.IsNullOrEmpty(IconCssClass))
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", IconCssClass);
            builder.CloseElement();
        }

        builder.AddContent(9, Text);
        builder.CloseElement();
    }
}
