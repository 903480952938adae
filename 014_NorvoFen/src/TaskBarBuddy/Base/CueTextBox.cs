/*
 * A TextBox that draws grey cue text over its client area while it is empty and unfocused and a
 * cue is set.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.TaskBarBuddy.Base
{
    public class CueTextBox : TextBox
    {
        private string _cueText;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string CueText
        {
            get => _cueText;
            set
            {
                _cueText = value;
                // Invalidate forces a repaint, so a changed cue shows at once.
                Invalidate();
            }
        }
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // The cue is drawn after the base handling of message 0xf. Its background is BackColor
            // when the box is enabled and the system control colour when it is disabled.
            if (m.Msg == 0xf && !Focused && string.IsNullOrEmpty(Text) && !string.IsNullOrEmpty(CueText))
                using (Graphics g = CreateGraphics())
                    TextRenderer.DrawText(g, CueText, Font, ClientRectangle, SystemColors.GrayText, Enabled ? BackColor : SystemColors.Control, TextFormatFlags.Default);
        }
    }
}
