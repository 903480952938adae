// Stand-in for Manina.Windows.Forms.ImageListViewColor of the ImageListView library (written from its
// callers): the colours the renderers paint with.
using System.Drawing;

namespace Manina.Windows.Forms;

public partial class ImageListViewColor
{
    /// <summary>A new set of the default (system) colours; callers change their copy.</summary>
    public static ImageListViewColor Default => new ImageListViewColor();

    public Color ControlBackColor { get; set; } = SystemColors.Window;
    public Color BackColor { get; set; } = SystemColors.Window;
    public Color ForeColor { get; set; } = SystemColors.WindowText;
    public Color BorderColor { get; set; } = Color.FromArgb(64, SystemColors.GrayText);
    public Color SelectedForeColor { get; set; } = SystemColors.WindowText;
    public Color SelectedBorderColor { get; set; } = SystemColors.Highlight;
    public Color SelectedColor1 { get; set; } = Color.FromArgb(48, SystemColors.Highlight);
    public Color HoverBorderColor { get; set; } = Color.FromArgb(64, SystemColors.Highlight);
    public Color HoverColor1 { get; set; } = Color.FromArgb(16, SystemColors.Highlight);
    public Color UnFocusedForeColor { get; set; } = SystemColors.WindowText;
    public Color UnFocusedBorderColor { get; set; } = Color.FromArgb(128, SystemColors.GrayText);
    public Color UnFocusedColor1 { get; set; } = Color.FromArgb(16, SystemColors.GrayText);
    public Color DisabledBackColor { get; set; } = SystemColors.Control;
    public Color DisabledForeColor { get; set; } = SystemColors.GrayText;
    public Color DisabledBorderColor { get; set; } = SystemColors.GrayText;
    public Color DisabledColor1 { get; set; } = Color.FromArgb(32, SystemColors.GrayText);
    public Color SelectionRectangleBorderColor { get; set; } = SystemColors.Highlight;
    public Color SelectionRectangleColor1 { get; set; } = Color.FromArgb(64, SystemColors.Highlight);
    public Color ColumnHeaderForeColor { get; set; } = SystemColors.WindowText;
    public Color ColumnHeaderBackColor1 { get; set; } = SystemColors.Control;
    public Color ColumnHeaderBackColor2 { get; set; } = SystemColors.Control;
    public Color ColumnHeaderHoverColor1 { get; set; } = SystemColors.ControlLight;
    public Color ColumnHeaderHoverColor2 { get; set; } = SystemColors.ControlLight;
}
