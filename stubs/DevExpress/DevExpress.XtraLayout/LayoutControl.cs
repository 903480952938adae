// Stand-in for DevExpress.XtraLayout.LayoutControl (DevExpress WinForms, paid): a System.Windows.Forms container with a root group whose appearance fills the background
// (or a transparent background) and which can hand its look-and-feel to its child controls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraLayout
{
    public class OptionsView
    {
        private readonly LayoutControl _owner;
        private bool _enableTransparentBackColor;
        private bool _shareLookAndFeelWithChildren = true;

        public OptionsView(LayoutControl owner) { _owner = owner; }

        /// <summary>When set, the control draws no background, so its parent shows through.</summary>
        public bool EnableTransparentBackColor { get => _enableTransparentBackColor; set { _enableTransparentBackColor = value; _owner.Invalidate(); } }

        /// <summary>When set, child controls with a look-and-feel follow the layout control's.</summary>
        public bool ShareLookAndFeelWithChildren { get => _shareLookAndFeelWithChildren; set { _shareLookAndFeelWithChildren = value; _owner.UpdateChildrenLookAndFeel(); } }
    }

    /// <summary>A group of layout items; the root group's appearance gives the control's background.</summary>
    public class LayoutControlGroup : Component
    {
        public LayoutControlGroup() { AppearanceGroup.Changed += (s, e) => Owner?.Invalidate(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject AppearanceGroup { get; } = new();
        public string Name { get; set; } = "Root";
        public string Text { get; set; } = "Root";
        public bool TextVisible { get; set; }
        public bool EnableIndentsWithoutBorders { get; set; }
        public LayoutControl Owner { get; internal set; }
    }

    /// <summary>Container control with a root group; paints the root group's background unless transparent.</summary>
    [ToolboxItem(true)]
    public class LayoutControl : BaseControl
    {
        public LayoutControl()
        {
            OptionsView = new OptionsView(this);
            Root = new LayoutControlGroup { Owner = this };
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public OptionsView OptionsView { get; }
        public LayoutControlGroup Root { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!OptionsView.EnableTransparentBackColor)
            {
                var color = Root?.AppearanceGroup.Options.UseBackColor == true ? Root.AppearanceGroup.BackColor : BackColor;
                if (color.A > 0) using (var brush = new SolidBrush(color)) e.Graphics.FillRectangle(brush, ClientRectangle);
            }
            base.OnPaint(e);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            ShareLookAndFeel(e.Control);
        }

        internal void UpdateChildrenLookAndFeel() { foreach (Control child in Controls) ShareLookAndFeel(child); }

        private void ShareLookAndFeel(Control child)
        {
            var lookAndFeel = (child as ISupportLookAndFeel)?.LookAndFeel;
            if (lookAndFeel == null) return;
            lookAndFeel.ParentLookAndFeel = OptionsView.ShareLookAndFeelWithChildren ? LookAndFeel : null;
        }
    }
}
