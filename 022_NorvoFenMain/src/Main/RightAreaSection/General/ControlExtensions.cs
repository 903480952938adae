/*
 * Extension helpers for WinForms controls: one sets double buffering on a control and each
 * descendant, one runs an action over a whole control tree, and two put a DevExpress editor's
 * caret after its last character.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.Main.Main.RightAreaSection.General
{
	public static class ControlExtensions
	{
		public static void SetDoubleBuffered(this Control control, bool value)
		{
			// DoubleBuffered is a protected property, so it is set through reflection on the
			// runtime type; the recursion then applies the same value to every child.
			control.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(control, value, null);

			foreach(Control c in control.Controls)
			{
				c.SetDoubleBuffered(value);
			}
		}

		public static void IterateControls(this Control parentControl, Action<Control> action)
		{
			if(parentControl == null)
			{
				return;
			}
			// The parent is visited before its children, depth first; a null parent ends that
			// branch.
			action.Invoke(parentControl);
			foreach(Control c in parentControl.Controls)
			{
				c.IterateControls(action);
			}
		}

		/// <summary>
		/// Cursor auf Ende der Zeichenkette setzen.
		/// </summary>
		public static void PutCaretToEnd(this TextEdit control)
		{
			// A zero-length selection starting at the text length puts the caret after the last
			// character: for "abc" it sits at position 3.
			control.Select(control.Text.Length, 0);
		}

		public static void PutCaretToEnd(this ComboBoxEdit control)
		{
			((TextEdit)control).Select(control.Text.Length, 0);
		}
	}
}
