// Stand-in for the DevExpress Blazor HTML editor (DxHtmlEditor): the markup edited as text in a
// textarea and handed on through MarkupChanged, under a toolbar of the built-in groups (named as
// in the original, without formatting) that CustomizeToolbar trims and extends with its own
// buttons, which run when clicked.

using DevExpress.Blazor.Base;
using DevExpress.Blazor.Office;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public static class HtmlEditorToolbarGroupNames
{
    public const string Font = "Font";
    public const string InsertElement = "InsertElement";
    public const string Table = "Table";
}

public static class HtmlEditorToolbarItemNames
{
    public const string FontName = "FontName";
    public const string FontSize = "FontSize";
    public const string FontBold = "FontBold";
    public const string FontItalic = "FontItalic";
    public const string FontUnderline = "FontUnderline";
    public const string FontStrikethrough = "FontStrikethrough";
    public const string ShowHyperlinkDialog = "ShowHyperlinkDialog";
    public const string ShowInsertPictureDialog = "ShowInsertPictureDialog";
    public const string InsertTable = "InsertTable";
}

public class DxHtmlEditor : DxComponentBase
{
    private Toolbar? _toolbar;
    private CancellationTokenSource? _delay;

    [Parameter] public string? Markup { get; set; }
    [Parameter] public EventCallback<string> MarkupChanged { get; set; }
    [Parameter] public HtmlEditorBindMarkupMode BindMarkupMode { get; set; }
    [Parameter] public int InputDelay { get; set; } = 500;
    [Parameter] public EventCallback<IToolbar> CustomizeToolbar { get; set; }
    [Parameter] public string? Height { get; set; }
    [Parameter] public string? Width { get; set; }

    protected override async Task OnInitializedAsync()
    {
        _toolbar = createBuiltInToolbar();
        await CustomizeToolbar.InvokeAsync(_toolbar);
    }

    private static Toolbar createBuiltInToolbar()
    {
        var toolbar = new Toolbar();
        void group(string name, params string[] items)
        {
            var g = new BarGroup { Name = name };
            g.Items.AddRange(items.Select(i => new BarItem(i, i, null, false)));
            toolbar.Groups.Add(g);
        }

        group(HtmlEditorToolbarGroupNames.Font, HtmlEditorToolbarItemNames.FontName, HtmlEditorToolbarItemNames.FontSize,
            HtmlEditorToolbarItemNames.FontBold, HtmlEditorToolbarItemNames.FontItalic,
            HtmlEditorToolbarItemNames.FontUnderline, HtmlEditorToolbarItemNames.FontStrikethrough);
        group(HtmlEditorToolbarGroupNames.InsertElement, HtmlEditorToolbarItemNames.ShowHyperlinkDialog,
            HtmlEditorToolbarItemNames.ShowInsertPictureDialog);
        group(HtmlEditorToolbarGroupNames.Table, HtmlEditorToolbarItemNames.InsertTable);
        return toolbar;
    }

    private async Task onMarkupAsync(ChangeEventArgs e)
    {
        var markup = e.Value as string ?? string.Empty;
        if (BindMarkupMode == HtmlEditorBindMarkupMode.OnDelayedInput)
        {
            _delay?.Cancel();
            _delay = new CancellationTokenSource();
            try
            {
                await Task.Delay(InputDelay, _delay.Token);
            }
            catch (TaskCanceledException)
            {
                return;
            }
        }

        Markup = markup;
        await MarkupChanged.InvokeAsync(markup);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", ClassNames("dxbl-html-editor"));
        builder.AddAttribute(4, "style", $"height:{Height};width:{Width}");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "role", "toolbar");
        builder.AddAttribute(7, "class", "dxbl-html-editor-toolbar");
        foreach (var group in _toolbar?.Groups ?? new BarGroupCollection())
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "dxbl-toolbar-group");
            builder.AddAttribute(10, "data-name", group.Name);
            renderItems(builder, group.Items);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.OpenElement(11, "textarea");
        builder.AddAttribute(12, "class", "dxbl-html-editor-content");
        builder.AddAttribute(13, "style", "width:100%;height:100%");
        builder.AddAttribute(14, "value", Markup);
        builder.AddAttribute(15, BindMarkupMode == HtmlEditorBindMarkupMode.OnLostFocus ? "onchange" : "oninput",
            EventCallback.Factory.Create<ChangeEventArgs>(this, onMarkupAsync));
        builder.CloseElement();
        builder.CloseElement();
    }

    private void renderItems(RenderTreeBuilder builder, BarItemCollection items)
    {
        foreach (var item in items)
        {
            if (item.IsDropDown)
            {
                builder.OpenElement(20, "details");
                builder.AddAttribute(21, "class", "dxbl-toolbar-dropdown");
                builder.OpenElement(22, "summary");
                builder.AddAttribute(23, "title", item.Tooltip);
                builder.AddContent(24, item.Text);
                builder.CloseElement();
                renderItems(builder, (BarItemCollection)item.Items);
                builder.CloseElement();
                continue;
            }

            builder.OpenElement(25, "button");
            builder.AddAttribute(26, "type", "button");
            builder.AddAttribute(27, "data-name", item.Name);
            builder.AddAttribute(28, "title", item.Tooltip);
            builder.AddAttribute(29, "disabled", !item.Enabled);
            if (item.Click != null)
            {
                builder.AddAttribute(30, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, item.Click));
            }

            builder.AddContent(31, item.Text);
            builder.CloseElement();
        }
    }
}
