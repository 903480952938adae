// Stand-in for the toolbar model of the DevExpress Blazor office editors (DevExpress.Blazor.Office):
// groups of items (buttons and drop-downs) that a CustomizeToolbar handler trims and extends.

namespace DevExpress.Blazor.Office;

public interface IToolbar
{
    IBarGroupCollection Groups { get; }
}

public interface IBarItem
{
    string? Name { get; set; }
    string? Text { get; }
    string? Tooltip { get; set; }
    Func<bool>? GetEnabled { get; set; }
}

public interface IBarButton : IBarItem
{
}

public interface IBarDropDown : IBarItem
{
    IBarItemCollection Items { get; }
}

public interface IBarGroup
{
    string? Name { get; set; }
    IBarItemCollection Items { get; }
}

public interface IBarItemCollection
{
    int Count { get; }
    IBarItem this[int index] { get; }
    void Remove(int index);
    void Remove(string name);
    IBarButton AddCustomButton(string text, Func<Task> click);
    IBarDropDown AddCustomDropDown(string text);
}

public interface IBarGroupCollection
{
    int Count { get; }
    IBarGroup this[int index] { get; }
    void Remove(int index);
    void Remove(string name);
    IBarGroup AddCustomGroup();
}

internal class BarItem : IBarButton, IBarDropDown
{
    public BarItem(string? name, string? text, Func<Task>? click, bool isDropDown)
    {
        Name = name;
        Text = text;
        Click = click;
        IsDropDown = isDropDown;
    }

    public string? Name { get; set; }
    public string? Text { get; }
    public string? Tooltip { get; set; }
    public Func<bool>? GetEnabled { get; set; }
    public Func<Task>? Click { get; }
    public bool IsDropDown { get; }
    public IBarItemCollection Items { get; } = new BarItemCollection();

    /// <summary>Built-in items of the stand-in do no formatting (the editor edits the markup as text).</summary>
    public bool Enabled => Click != null || IsDropDown ? GetEnabled?.Invoke() ?? true : false;
}

internal class BarItemCollection : List<BarItem>, IBarItemCollection
{
    IBarItem IBarItemCollection.this[int index] => this[index];

    public void Remove(int index) => RemoveAt(index);

    public void Remove(string name) => RemoveAll(i => i.Name == name);

    public IBarButton AddCustomButton(string text, Func<Task> click)
    {
        var item = new BarItem(null, text, click, false);
        Add(item);
        return item;
    }

    public IBarDropDown AddCustomDropDown(string text)
    {
        var item = new BarItem(null, text, null, true);
        Add(item);
        return item;
    }
}

internal class BarGroup : IBarGroup
{
    public string? Name { get; set; }
    public BarItemCollection Items { get; } = new();
    IBarItemCollection IBarGroup.Items => Items;
}

internal class Toolbar : IToolbar
{
    public BarGroupCollection Groups { get; } = new();
    IBarGroupCollection IToolbar.Groups => Groups;
}

internal class BarGroupCollection : List<BarGroup>, IBarGroupCollection
{
    IBarGroup IBarGroupCollection.this[int index] => this[index];

    public void Remove(int index) => RemoveAt(index);

    public void Remove(string name) => RemoveAll(g => g.Name == name);

    public IBarGroup AddCustomGroup()
    {
        var group = new BarGroup();
        Add(group);
        return group;
    }
}
