// Stand-in for the enumerations of the DevExpress Blazor components, with the members their callers name.

namespace DevExpress.Blazor;

public enum BindValueMode { OnLostFocus, OnInput, OnDelayedInput }
public enum CheckType { Default, Checkbox, CheckBox, Switch }
public enum MemoResizeMode { Auto, None, Disabled, Vertical, Horizontal }
public enum DataEditorClearButtonDisplayMode { Auto, Never }
public enum EditorButtonPosition { Left, Right, Start, End }
public enum ListSearchMode { Default, None, AutoSearch }
public enum ListBoxSelectionMode { None, Single, Multiple }
public enum DropDownCloseMode { Hide, Close }
public enum DropDownPositionMode { Bottom, Top, Left, Right }
public enum DropDownWidthMode { ContentOrEditorWidth, ContentWidth, EditorWidth }
public enum TabsPosition { Top, Bottom, Left, Right }
public enum TabsRenderMode { Default, AllTabs, OnDemand }
public enum ToolbarRenderStyleMode { Contained, Plain, Link }
public enum Orientation { Horizontal, Vertical }
public enum AccordionExpandMode { Single, SingleOrNone, Multiple }
public enum AccordionExpandCollapseAction { HeaderClick, ButtonClick }
public enum LayoutAnimationType { None, Slide }
public enum WaitIndicatorAnimationType { Spin, Pulse, Flip }
public enum LoadingPanelTextAlignment { Left, Right, Top, Bottom }
public enum HtmlEditorBindMarkupMode { OnLostFocus, OnInput, OnDelayedInput }
public enum NavigationFilterMode { EntireBranch, Nodes, ParentBranch }

public enum TreeViewNodeExpandCollapseAction
{
    Auto, ButtonClick, NodeClick, NodeDoubleClick, HeaderClick, WholeNodeClick, Click, ButtonClickOrDoubleClick, Both
}

public enum PopupCloseReason
{
    None, ApiCall, Programmatically, CloseCalled, Close, ApplicationCode, CloseButtonClick, EscapePress, OutsideClick
}

public enum GridSearchTextParseMode { GroupWordsByAnd, GroupWordsByOr, ExactMatch }
public enum GridColumnResizeMode { Disabled, NextColumn, ColumnsContainer }
public enum GridSelectionMode { Single, Multiple }
public enum GridTextAlignment { Auto, Left, Center, Right }
public enum GridColumnSortOrder { None, Ascending, Descending }
public enum GridAllowedDropTarget { None, Internal, External, All }
public enum GridSelectAllCheckboxMode { Page, AllPages, Mixed }
public enum GridElementType { DataRow, DataCell, GroupRow, HeaderCell }
