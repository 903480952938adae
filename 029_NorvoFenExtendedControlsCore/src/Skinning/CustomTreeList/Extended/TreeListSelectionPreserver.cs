using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;

/// <summary>
/// Remembers the focused and selected nodes of a tree by their key field values (KeyFieldName)
/// and selects the nodes with the same keys again when disposed, so a refill of the tree's data
/// keeps the selection.
/// </summary>
public sealed class TreeListSelectionPreserver : IDisposable
{
    private readonly TreeList _tree;
    private readonly string _keyFieldName;
    private readonly object _focusedKey;
    private readonly List<object> _selectedKeys;

    public TreeListSelectionPreserver(TreeList tree)
    {
        _tree = tree;
        _keyFieldName = tree.KeyFieldName;
        if (string.IsNullOrEmpty(_keyFieldName)) return;
        _focusedKey = tree.FocusedNode?[_keyFieldName];
        _selectedKeys = tree.Selection.Select(n => n[_keyFieldName]).Where(k => k != null).ToList();
    }

    public void Dispose()
    {
        if (string.IsNullOrEmpty(_keyFieldName) || _tree.IsDisposed) return;
        var field = _tree.KeyFieldName;
        if (_focusedKey != null)
        {
            var focused = _tree.FindNodeByFieldValue(field, _focusedKey);
            if (focused != null) _tree.FocusedNode = focused;
        }
        var selected = _selectedKeys.Select(k => _tree.FindNodeByFieldValue(field, k)).Where(n => n != null).ToList();
        if (selected.Count > 0) _tree.Selection.Set(selected);
    }
}
