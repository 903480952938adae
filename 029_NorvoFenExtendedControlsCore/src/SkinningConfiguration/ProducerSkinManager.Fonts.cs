using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.SkinningConfiguration;

public static partial class ProducerSkinManager
{
    /// <summary>
    /// A monospaced font for text boxes that show code or logs: Consolas in the size of the dialogs'
    /// normal font (callers check first that Consolas is installed).
    /// </summary>
    public static Font CreateConsolasFontTextBox()
        => new Font("Consolas", Instance.Common.DialogNormalControlFont.Size, FontStyle.Regular, GraphicsUnit.Point);
}
