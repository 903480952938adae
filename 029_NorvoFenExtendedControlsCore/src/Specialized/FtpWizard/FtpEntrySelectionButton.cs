/*
 * Derives from MySimpleButton and adds no members. Its empty public constructor only runs the base
 * constructor, so all behavior comes from the base class.
 */
using DevExpress.Utils;
using NorvoFen.ExtendedControls.Core.Skinning.ComboBoxSimple;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.FtpWizard;

public class FtpEntrySelectionButton : MySimpleButton
{
    #region Public Constructors

    public FtpEntrySelectionButton()
    {
    }

    #endregion Public Constructors
}
