/*
 * A borderless list box whose colors come from the current skin. When the control is created it
 * takes its text and background colors from the skin and removes its border. A DrawItem handler,
 * attached in the constructor, then sets each item's background on every paint, using the skin's
 * selected color or its normal color.
 */
using System.ComponentModel;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomList;

/// <summary>
/// Borderless list box for the main form, colored by the current skin, that
/// highlights the selected item with the skin's selection background color.
/// </summary>
public class MyMainFormListBox : ListBoxWithoutFocusRectangle
{
    public MyMainFormListBox()
    {
        // The handler is attached once per instance and runs for each item each time the item is
        // painted.
        DrawItem += OnDrawItem;
    }


    /// <summary>
    /// These attributes hide the property from IntelliSense, the property grid and designer
    /// serialization. A value set in the designer is not stored, and OnCreateControl forces
    /// NoBorder in any case.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override BorderStyles BorderStyle
    {
        get
        {
            return base.BorderStyle;
        }
        set
        {
            base.BorderStyle = value;
        }
    }


    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        // The colors are read only once, at creation, while OnDrawItem reads the item background
        // from the skin on every paint.
        ForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        BackColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.NormalBackgroundColor;
        BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
    }


    private void OnDrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
        // This is a bit test, so the selected color applies whenever the Selected flag is set,
        // even if other state flags are set too.
        if ((e.State & DrawItemState.Selected) != 0)
        {
            e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.SelectedItemBackgroundColor;
        }
        else
        {
            e.Appearance.BackColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.NormalBackgroundColor;
        }
    }
}
