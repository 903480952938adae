using System.ComponentModel;
using System.Drawing;
using DevExpress.XtraEditors;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

/// <summary>
/// The program's drop-down list: a combo box whose width limits the designer sets as MinWidth and
/// MaxWidth, and whose items show by DisplayMember (the item's property shown as its text; null
/// shows the item's ToString()).
/// </summary>
public class MyComboBoxEdit : ComboBoxEdit
{
    [Category("Layout")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MinWidth
    {
        get => MinimumSize.Width;
        set => MinimumSize = new Size { Width = value, Height = MinimumSize.Height };
    }

    [Category("Layout")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int MaxWidth
    {
        get => MaximumSize.Width;
        set => MaximumSize = new Size { Width = value, Height = MaximumSize.Height };
    }

    [DefaultValue(null)]
    public string DisplayMember { get; set; }
}
