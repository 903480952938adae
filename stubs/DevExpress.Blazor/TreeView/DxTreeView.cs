// Stand-in for the DevExpress Blazor tree view (DxTreeView, DxTreeViewDataMapping): the data's
// items arranged by the mapping's Key and ParentKey fields, shown as nested lists with expand
// buttons, a filter box, selectable nodes (SelectionChanged) and node templates.

using DevExpress.Blazor.Base;
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public interface ITreeViewNodeInfo
{
    object? DataItem { get; }
    string? Text { get; }
    int Level { get; }
    bool Expanded { get; }
    bool Selected { get; }
    bool IsLeaf { get; }
    ITreeViewNodeInfo? Parent { get; }
    IEnumerable<ITreeViewNodeInfo> Children { get; }
}

public class TreeViewNodeEventArgs : EventArgs
{
    internal TreeViewNodeEventArgs(ITreeViewNodeInfo? nodeInfo) => NodeInfo = nodeInfo;
    public ITreeViewNodeInfo? NodeInfo { get; }
}

public class DxTreeViewDataMapping : ComponentBase
{
    [CascadingParameter] internal DxTreeView? TreeView { get; set; }

    [Parameter] public string? Key { get; set; }
    [Parameter] public string? ParentKey { get; set; }
    [Parameter] public string? Text { get; set; }
    [Parameter] public string? IconCssClass { get; set; }

    protected override void OnParametersSet() => TreeView?.SetMapping(this);
}

public class DxTreeView : DxComponentBase
{
    private sealed class Node : ITreeViewNodeInfo
    {
        public object? DataItem { get; init; }
        public object? Key { get; init; }
        public string? Text { get; init; }
        public string? IconCssClass { get; init; }
        public int Level { get; init; }
        public bool Expanded { get; set; }
        public bool Selected { get; set; }
        public bool IsLeaf => Children.Count == 0;
        public Node? ParentNode { get; init; }
        public ITreeViewNodeInfo? Parent => ParentNode;
        public List<Node> Children { get; } = new();
        IEnumerable<ITreeViewNodeInfo> ITreeViewNodeInfo.Children => Children;
    }

    private DxTreeViewDataMapping? _mapping;
    private (string?, string?, string?, string?) _mappingFields;
    private List<Node> _roots = new();
    private readonly HashSet<object> _expandedKeys = new();
    private object? _selectedKey;
    private string? _filterText;

    [Parameter] public object? Data { get; set; }
    [Parameter] public RenderFragment? DataMappings { get; set; }
    [Parameter] public bool AllowSelectNodes { get; set; }
    [Parameter] public string? ExpandButtonIconCssClass { get; set; }
    [Parameter] public string? CollapseButtonIconCssClass { get; set; }
    [Parameter] public TreeViewNodeExpandCollapseAction NodeExpandCollapseAction { get; set; }
    [Parameter] public EventCallback<TreeViewNodeEventArgs> SelectionChanged { get; set; }
    [Parameter] public bool ShowFilterPanel { get; set; }
    [Parameter] public string? FilterNullText { get; set; }
    [Parameter] public int FilterMinLength { get; set; } = 1;
    [Parameter] public NavigationFilterMode FilterMode { get; set; }
    [Parameter] public RenderFragment<ITreeViewNodeInfo>? NodeTemplate { get; set; }
    [Parameter] public RenderFragment<ITreeViewNodeInfo>? NodeTextTemplate { get; set; }

    internal void SetMapping(DxTreeViewDataMapping mapping)
    {
        var fields = (mapping.Key, mapping.ParentKey, mapping.Text, mapping.IconCssClass);
        if (_mapping == mapping && _mappingFields == fields)
        {
            return;
        }

        _mapping = mapping;
        _mappingFields = fields;
        _roots = buildNodes();
        _ = InvokeStateChangedAsync();
    }

    protected override void OnParametersSet() => _roots = buildNodes();

    private List<Node> buildNodes()
    {
        var items = DataItemHelper.ToList(Data);
        var byParent = items.ToLookup(i => DataItemHelper.GetValue(i, _mapping?.ParentKey) ?? string.Empty);
        var keys = new HashSet<object?>(items.Select(keyOf));

        List<Node> children(object? parentKey, Node? parent, int level) =>
            (parentKey == null
                ? items.Where(i => _mapping?.ParentKey == null || !keys.Contains(DataItemHelper.GetValue(i, _mapping.ParentKey)))
                : byParent[parentKey])
            .Select(item =>
            {
                var key = keyOf(item);
                var node = new Node
                {
                    DataItem = item,
                    Key = key,
                    Text = DataItemHelper.GetText(item, _mapping?.Text),
                    IconCssClass = _mapping?.IconCssClass == null ? null : DataItemHelper.GetText(item, _mapping.IconCssClass),
                    Level = level,
                    ParentNode = parent,
                    Expanded = key != null && _expandedKeys.Contains(key),
                    Selected = key != null && Equals(key, _selectedKey)
                };
                if (key != null && !Equals(parentKey, key) && _mapping?.ParentKey != null)
                {
                    node.Children.AddRange(children(key, node, level + 1));
                }

                return node;
            }).ToList();

        return children(null, null, 0);
    }

    private object? keyOf(object item) => _mapping?.Key == null ? item : DataItemHelper.GetValue(item, _mapping.Key);

    private IEnumerable<Node> allNodes() => _roots.SelectMany(flatten);

    private static IEnumerable<Node> flatten(Node node) => new[] { node }.Concat(node.Children.SelectMany(flatten));

    public ITreeViewNodeInfo? GetSelectedNodeInfo() => allNodes().FirstOrDefault(n => n.Selected);

    public bool SelectNode(Func<ITreeViewNodeInfo, bool> predicate)
    {
        var node = allNodes().FirstOrDefault(n => predicate(n));
        if (node == null)
        {
            return false;
        }

        select(node);
        return true;
    }

    public void ClearSelection()
    {
        _selectedKey = null;
        Reload();
    }

    public bool ExpandToNode(Func<ITreeViewNodeInfo, bool> predicate)
    {
        var node = allNodes().FirstOrDefault(n => predicate(n));
        if (node == null)
        {
            return false;
        }

        for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
        {
            _expandedKeys.Add(parent.Key!);
        }

        Reload();
        return true;
    }

    public void SetNodeExpanded(Func<ITreeViewNodeInfo, bool> predicate, bool expanded)
    {
        foreach (var node in allNodes().Where(n => predicate(n) && n.Key != null))
        {
            if (expanded)
            {
                _expandedKeys.Add(node.Key!);
            }
            else
            {
                _expandedKeys.Remove(node.Key!);
            }
        }

        Reload();
    }

    public void ExpandAll()
    {
        foreach (var node in allNodes().Where(n => n.Key != null))
        {
            _expandedKeys.Add(node.Key!);
        }

        Reload();
    }

    public void CollapseAll()
    {
        _expandedKeys.Clear();
        Reload();
    }

    private void Reload()
    {
        _roots = buildNodes();
        _ = InvokeStateChangedAsync();
    }

    private void select(Node node)
    {
        _selectedKey = node.Key;
        Reload();
    }

    private async Task onNodeClickAsync(Node node, bool doubleClick)
    {
        var toggles = NodeExpandCollapseAction switch
        {
            TreeViewNodeExpandCollapseAction.NodeDoubleClick or TreeViewNodeExpandCollapseAction.ButtonClickOrDoubleClick => doubleClick,
            TreeViewNodeExpandCollapseAction.ButtonClick => false,
            _ => !doubleClick
        };
        if (toggles && !node.IsLeaf)
        {
            toggle(node);
        }

        if (!doubleClick && AllowSelectNodes && !node.Selected)
        {
            select(node);
            await SelectionChanged.InvokeAsync(new TreeViewNodeEventArgs(GetSelectedNodeInfo()));
        }
    }

    private void toggle(Node node)
    {
        if (!_expandedKeys.Remove(node.Key!))
        {
            _expandedKeys.Add(node.Key!);
        }

        Reload();
    }

    private bool matchesFilter(Node node) =>
        string.IsNullOrEmpty(_filterText) || _filterText.Length < FilterMinLength ||
        node.Text?.Contains(_filterText, StringComparison.CurrentCultureIgnoreCase) == true ||
        node.Children.Any(matchesFilter);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddMultipleAttributes(1, Attributes);
        builder.AddAttribute(2, "id", Id);
        builder.AddAttribute(3, "class", ClassNames("dxbl-treeview"));
        builder.OpenComponent<CascadingValue<DxTreeView>>(4);
        builder.AddComponentParameter(5, "Value", this);
        builder.AddComponentParameter(6, "IsFixed", true);
        builder.AddComponentParameter(7, "ChildContent", DataMappings);
        builder.CloseComponent();
        if (ShowFilterPanel)
        {
            builder.OpenElement(8, "input");
            builder.AddAttribute(9, "type", "search");
            builder.AddAttribute(10, "class", "dxbl-treeview-filter");
            builder.AddAttribute(11, "placeholder", FilterNullText);
            builder.AddAttribute(12, "value", _filterText);
            builder.AddAttribute(13, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _filterText = e.Value as string));
            builder.CloseElement();
        }

        renderNodes(builder, _roots);
        builder.CloseElement();
    }

    private void renderNodes(RenderTreeBuilder builder, List<Node> nodes)
    {
        var filtering = !string.IsNullOrEmpty(_filterText) && _filterText.Length >= FilterMinLength;
        builder.OpenElement(20, "ul");
        builder.AddAttribute(21, "role", "tree");
        foreach (var node in nodes.Where(matchesFilter))
        {
            builder.OpenElement(22, "li");
            builder.SetKey(node.Key ?? node);
            builder.AddAttribute(23, "role", "treeitem");
            builder.AddAttribute(24, "aria-expanded", node.IsLeaf ? null : (node.Expanded || filtering).ToString().ToLowerInvariant());
            builder.AddAttribute(25, "class", node.Selected ? "dxbl-treeview-item dxbl-active" : "dxbl-treeview-item");
            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "dxbl-treeview-item-content");
            builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onNodeClickAsync(node, false)));
            builder.AddAttribute(29, "ondblclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => onNodeClickAsync(node, true)));
            if (!node.IsLeaf)
            {
                builder.OpenElement(30, "button");
                builder.AddAttribute(31, "type", "button");
                builder.AddAttribute(32, "class", "dxbl-treeview-expand-btn");
                builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => toggle(node)));
                builder.AddEventStopPropagationAttribute(34, "onclick", true);
                builder.OpenElement(35, "span");
                builder.AddAttribute(36, "class", node.Expanded ? CollapseButtonIconCssClass : ExpandButtonIconCssClass);
                builder.CloseElement();
                builder.CloseElement();
            }

            if (NodeTemplate != null)
            {
                builder.AddContent(37, NodeTemplate(node));
            }
            else
            {
                if (!string.IsNullOrEmpty(node.IconCssClass))
                {
                    builder.OpenElement(38, "span");
                    builder.AddAttribute(39, "class", node.IconCssClass);
                    builder.CloseElement();
                }

                if (NodeTextTemplate != null)
                {
                    builder.AddContent(40, NodeTextTemplate(node));
                }
                else
                {
                    builder.AddContent(41, node.Text);
                }
            }

            builder.CloseElement();
            if (!node.IsLeaf && (node.Expanded || filtering))
            {
                renderNodes(builder, node.Children);
            }

            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
