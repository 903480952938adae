// Stand-in for DevExpress.XtraEditors.XtraUserControl of DevExpress WinForms (written from its callers in
// 029/022): a UserControl with a look and feel and an appearance whose back colour, when used, fills it.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public class XtraUserControl : UserControl, ISupportLookAndFeel
    {
        private UserLookAndFeel _lookAndFeel;

        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (_, _) => Invalidate();
        }

        public UserLookAndFeel LookAndFeel => _lookAndFeel ??= new ControlUserLookAndFeel(this);
        bool ISupportLookAndFeel.IgnoreChildren => false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceObject Appearance { get; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (Appearance.Options.UseBackColor && Appearance.BackColor != Color.Empty && BackgroundImage == null)
            {
                using var brush = new SolidBrush(Appearance.BackColor);
                e.Graphics.FillRectangle(brush, ClientRectangle);
                return;
            }

            base.OnPaintBackground(e);
        }
    }
}
