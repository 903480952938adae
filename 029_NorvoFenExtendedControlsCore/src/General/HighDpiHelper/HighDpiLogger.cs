/*
 * Hooks for logging DPI changes of a form, and of controls before and after their parent; their
 * bodies are empty, so calls have no effect.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper
{
    public static class HighDpiLogger
    {
        public static void LogOnDpiChanged(MyXtraForm form, DpiChangedEventArgs e)
        {
        }

        public static void LogOnDpiChangedBeforeParent(Control control, EventArgs e)
        {
        }

        public static void LogOnDpiChangedAfterParent(Control control, EventArgs e)
        {
        }
    }
}
