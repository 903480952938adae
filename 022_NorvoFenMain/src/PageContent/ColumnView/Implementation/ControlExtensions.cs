/*
 * Adds WinForms helpers: setting double buffering on a control and all its descendants, a
 * pre-order walk over a control tree, and moving the caret to the end of an editor's text.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.Main.PageContent.ColumnView.Implementation
{
    public static class ControlExtensions
    {
        public static void SetDoubleBuffered(this Control control, bool value)
        {
            // DoubleBuffered is protected, so it is set by reflection; when the property is not
            // found, that control is skipped but its children are still visited.
            System.Reflection.PropertyInfo p = control.GetType().GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            p?.SetValue(control, value, null);

            foreach (Control c in control.Controls)
            {
                c.SetDoubleBuffered(value);
            }
        }

        /// <summary>
        /// Visits the parent before its children, depth first; a null parent does nothing.
        /// </summary>
        public static void IterateControls(this Control parentControl, Action<Control> action)
        {
            if (parentControl != null)
            {
                action.Invoke(parentControl);
                foreach (Control c in parentControl.Controls)
                {
                    c.IterateControls(action);
                }
            }
        }

        public static void PutCaretToEnd(this TextEdit control)
        {
            // A zero-length selection at the text length puts the caret after the last character.
            control.Select(control.Text.Length, 0);
        }

        public static void PutCaretToEnd(this ComboBoxEdit control)
        {
            control.Select(control.Text.Length, 0);
        }
    }
}
