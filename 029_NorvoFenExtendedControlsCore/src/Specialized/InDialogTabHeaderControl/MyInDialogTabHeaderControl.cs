using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

namespace NorvoFen.ExtendedControls.Core.Specialized.InDialogTabHeaderControl
{
    /// <summary>
    /// Tab header strip shown inside dialogs; the general child tab header with its default sizes.
    /// </summary>
    public class MyInDialogTabHeaderControl : MyGeneralChildTabHeaderControl
    {
    }
}
