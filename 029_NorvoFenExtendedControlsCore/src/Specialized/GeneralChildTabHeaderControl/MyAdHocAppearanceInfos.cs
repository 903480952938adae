using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl
{
    /// <summary>
    /// Tab header colours put together by the caller instead of read from a skin.
    /// </summary>
    public class MyAdHocAppearanceInfos : IMyGeneralChildTabHeaderCoreControlAppearanceInfos
    {
        public Color BackgroundColor { get; set; }
        public Color LineColorUnselected { get; set; }
    }
}
