/*
 * Warns that a layout was not found and offers a new layout or cancel. It returns true whichever
 * button the user picks.
 */
using System;
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBase.Configuration;


namespace NorvoFen.Main.Layout.LayoutDesigner.Helper
{
    internal static class LayoutNotFoundHelper
    {
        public static bool HandleLayoutNotFoundException(LayoutNotFoundException exception)
        {
            // A null name counts as empty, and trimming makes a whitespace-only name use the
            // empty-name text instead of the formatted one.
            var layoutName = exception.LayoutName ?? string.Empty;
            layoutName = layoutName.Trim();

            // No is the default button, so pressing Enter cancels; Yes is relabelled as new layout
            // and No as cancel.
            if (MainHost.Instance.MessageBoxShow(
                    new MessageBoxComponentInformation
                    {
                        Owner = MainHost.GetIntelligentActiveForm(),
                        Text = string.IsNullOrEmpty(layoutName) ?
                            NorvoFen.Main.Properties.Resources.SR_LayoutNotFoundHelper_HandleLayoutNotFoundException_LayoutNotFoundEmpty :
                            string.Format(NorvoFen.Main.Properties.Resources.SR_LayoutNotFoundHelper_HandleLayoutNotFoundException_LayoutNotFound, exception.LayoutName),
                        Caption = RuntimeBaseConfiguration.ApplicationTitle,
                        Buttons = MessageBoxButtons.YesNo,
                        Icon = MessageBoxIcon.Warning,
                        DefaultButton = MessageBoxDefaultButton.Button2
                    }
                    .SetButtonText(DialogResult.Yes, NorvoFen.Main.Properties.Resources.SR_NewLayout)
                    .SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.SR_Cancel)) == DialogResult.Yes)
            {
                // Yes only shows an information message here; nothing else in this method acts on
                // the choice.
                MainHost.Instance.MessageBoxShow(
                    MainHost.GetIntelligentActiveForm(),
                    NorvoFen.Main.Properties.Resources.SR_LayoutNotFoundHelper_HandleLayoutNotFoundException_NewLayoutApplied,
                    RuntimeBaseConfiguration.ApplicationTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            // The result does not depend on the dialog answer.
            return true;

        }
    }
}
