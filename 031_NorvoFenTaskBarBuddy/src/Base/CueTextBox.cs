/*
 * Text box that paints grey cue text over itself while it is empty and unfocused.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.TaskBarBuddy.Base
{
	public class CueTextBox : TextBox
	{
		private string cueText;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string CueText
		{
			get
			{
				return cueText;
			}
			set
			{
				cueText = value;
				// Repaint so a changed cue appears at once.
				Invalidate();
			}
		}

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);
			// Message 15 is WM_PAINT; the cue is drawn after the normal paint so it overlays the
			// empty box.
			if (m.Msg == 15 && !Focused && string.IsNullOrEmpty(base.Text) && !string.IsNullOrEmpty(CueText))
			{
				using Graphics graphics = CreateGraphics();
				TextRenderer.DrawText(graphics, CueText, Font, base.ClientRectangle, SystemColors.GrayText, base.Enabled ? base.BackColor : SystemColors.Control, TextFormatFlags.Default);
			}
		}
	}
}
