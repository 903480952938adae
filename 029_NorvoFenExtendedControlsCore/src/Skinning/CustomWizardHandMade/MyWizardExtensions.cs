using System;
using DevExpress.XtraTab;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;

/// <summary>
/// Adds behavior to MyWizard. On extension to support DevExpress wizards.
/// </summary>
public static class MyWizardExtensions
{
    public static bool WantShowTopWizardPanel(this XtraTabPage wizardPage)
    {
        // A null page or null Tag shows the header; only Tag text "HideHeader", in any letter
        // case, hides it.
        return wizardPage?.Tag == null ||
               !string.Equals(wizardPage.Tag.ToString(), "HideHeader", StringComparison.InvariantCultureIgnoreCase);
    }
}
