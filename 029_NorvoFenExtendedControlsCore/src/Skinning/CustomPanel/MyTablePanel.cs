/*
 * A DevExpress TablePanel pinned to zero padding, zero margin and a transparent background. The
 * defaults are zero, and the property getters report zero or Transparent whatever is assigned.
 */
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListView;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using DevExpress.XtraEditors;
using DevExpress.Utils.Layout;
using System.ComponentModel;
using DevExpress.Utils.Layout.TableLayoutNamespace;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

/// <summary>
/// Custom table-based panel.
/// </summary>
public class MyTablePanel : TablePanel
{
    public MyTablePanel()
    {
        this.Padding = new Padding(0);
        this.Margin = new Padding(0);
    }

    /// <summary>
    /// This is an override, so callers holding a Control or TablePanel reference also read
    /// Transparent, and any assigned color is dropped.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Color BackColor
    {
        get
        {
            return Color.Transparent;
        }
        set
        {
            return;
        }
    }

    protected override Padding DefaultPadding
    {
        get
        {
            return new Padding(0);
        }
    }

    protected override Padding DefaultMargin
    {
        get
        {
            return new Padding(0);
        }
    }

    /// <inheritdoc />
    protected override void OnCreateControl()
    {
        this.Padding = new Padding(0);
        this.Margin = new Padding(0);
        base.OnCreateControl();
    }

    /// <summary>
    /// Hidden with new rather than overridden. The getter always reports zero and the setter drops
    /// the value, but code that reaches Padding through a base-type reference still reads and
    /// writes the base property, whose default is zero.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public new Padding Padding
    {
        get
        {
            return new Padding(0);
        }
        set
        {
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public new Padding Margin
    {
        get
        {
            return new Padding(0);
        }
        set
        {
        }
    }
}
