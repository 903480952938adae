/*
 * A base form whose PerformUpdateUI wraps an optional user state in UpdateUIInformation and passes
 * it to the virtual DoUpdateUI hook.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace NorvoFen.TaskBarBuddy.Base
{
    public class FormBase : Form
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public static bool IsDesignMode { get; set; } = true;

        [SuppressMessage("ReSharper", "PossiblyImpureMethodCallOnReadonlyVariable")]
        public void PerformUpdateUI(object userState = null)
        {
            UpdateUIInformation info = new UpdateUIInformation(userState);
            DoUpdateUI(info);
        }

        /// <summary>
        /// The default does nothing; subclasses override it to refresh controls.
        /// </summary>
        public virtual void DoUpdateUI(UpdateUIInformation information)
        {
        }
    }
}
