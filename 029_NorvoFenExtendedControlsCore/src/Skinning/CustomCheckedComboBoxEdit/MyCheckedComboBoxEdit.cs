/*
 * Checked combo box editor with a fixed single-line height taken from the skin, skin colors for
 * its text and drop-down list, and a border skin from a MyBorderSkinInfo. Height, MinimumSize and
 * MaximumSize all take their height from calcHeight, so assignments cannot change it and only the
 * width stays free. When the popup opens, the popup window's control tree is searched for checked
 * list boxes, and their items are painted in skin colors. The static constructor registers the
 * repository item, whose view info receives this control as its IMyBorderSkinInfoProvider.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using DevExpress.Utils.Win;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomCheckedComboBoxEdit;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class MyCheckedComboBoxEdit : CheckedComboBoxEdit, IMyBorderSkinInfoProvider
{
    static MyCheckedComboBoxEdit()
    {
        RepositoryItemMyCheckedComboBoxEdit.Register();
    }

    public MyCheckedComboBoxEdit() : this(MyBorderSkinInfo.Default)
    {
    }

    public MyCheckedComboBoxEdit(MyBorderSkinInfo skinInfo)
    {
        BorderSkinInfo = skinInfo;
        WantFocusBorder = true;
        WantHoverBorder = true;
        WantDisabledBorder = true;
        // With a non-empty skin info, reflection replaces the base class's private view info field
        // with the one built by Properties, so the custom view info is used from the start.
        // BorderSkinInfo is assigned first because that view info is handed this control as its
        // provider.
        if (!DesignModeHelper.IsDesignMode && !BorderSkinInfo.IsEmpty())
        {
            ReflectionHelpers.SetField<BaseEditViewInfo>(this, "_viewInfo", Properties.CreateViewInfo());
        }
    }

    public MyBorderSkinInfo BorderSkinInfo { get; }

    [DefaultValue(true)] public bool WantHoverBorder { get; set; }

    [DefaultValue(true)] public bool WantFocusBorder { get; set; }

    [DefaultValue(true)] public bool WantDisabledBorder { get; set; }

    protected override Padding DefaultMargin => MyTextEdit.DefMargin;

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        // Turning AutoHeight off lets the fixed height from calcHeight apply.
        Properties.AllowFocused = false;
        Properties.AutoHeight = false;
        Properties.AutoHeight = false;
        Properties.AllowFocused = false;
        Height = calcHeight();
        Properties.Appearance.ForeColor =
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        // The popup window can only be reached once the popup opens, so the list boxes are hooked
        // here.
        Popup += (sender, _) =>
        {
            var popup = (IPopupControl)sender;
            subscribeEvents(popup.PopupWindow);
        };
    }

    private void subscribeEvents(Control control)
    {
        // Walks the tree depth-first. A list box's own children are not searched, and every other
        // control is searched recursively.
        foreach (Control subControl in control.Controls)
            if (subControl is CheckedListBoxControl checkedListItem)
            {
                checkedListItem.HighlightedItemStyle = HighlightStyle.Standard;
                checkedListItem.DrawItem += checkedListItem_DrawItem;
            }
            else
            {
                subscribeEvents(subControl);
            }
    }

    private void checkedListItem_DrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
        e.Appearance.ForeColor =
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        // Hot items and selected items both get the selected background; every other item gets the
        // input background.
        if (e.State.HasFlag(DrawItemState.HotLight))
            e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                .SelectedItemBackgroundColor;
        else if (e.State.HasFlag(DrawItemState.Selected))
            e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                .SelectedItemBackgroundColor;
        else
            e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                .DialogInputElementBackgroundColor;
    }

    public event EventHandler MinimumSizeChanged;


    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        get => calcHeight();
        // The assigned value is ignored; base.Height receives the computed height.
        set => base.Height = calcHeight();
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        // Width is held at least 10, and at most 16384 in MaximumSize, with the height fixed to
        // calcHeight in both.
        get => new(10, calcHeight());
        set
        {
            base.MinimumSize = new Size(10, calcHeight());
            // Raised on every assignment, even when the resulting size does not change.
            MinimumSizeChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        get => new(16384, calcHeight());
        set => base.MaximumSize = new Size(16384, calcHeight());
    }

    private int calcHeight()
    {
        // Subtracts 2 when there is no border and then scales for DPI. For example, a skin height
        // of 24 becomes 22 without a border, and the helper scales that value.
        var height = ProducerSkinManager.Instance.Common.TextBoxSingleLineHeightPixel -
                     (BorderStyle == BorderStyles.NoBorder ? 2 : 0);
        return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, height);
    }

    public override string EditorTypeName => RepositoryItemMyCheckedComboBoxEdit.EditorName;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public new RepositoryItemMyCheckedComboBoxEdit Properties => base.Properties as RepositoryItemMyCheckedComboBoxEdit;

    public int GetCheckedItemCount()
    {
        return GetCheckedItems().Count;
    }

    public List<CheckedListBoxItem> GetCheckedItems()
    {
        var checkedItems = new List<CheckedListBoxItem>();
        // Only fully checked items are collected, so indeterminate items are left out; an empty
        // item list gives an empty result and a count of 0.
        foreach (CheckedListBoxItem item in Properties.Items)
            if (item.CheckState == CheckState.Checked)
                checkedItems.Add(item);
        return checkedItems;
    }
}
