/*
 * View info for MyCheckButton. It only replaces the button painter with a
 * MyCheckButtonSkinEditorButtonPainter that carries the owner, and takes skin element lookup from
 * SimpleButtonViewInfo.
 */
using System.Runtime.CompilerServices;

using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.NormalCheck
{
    public class MyCheckButtonViewInfo : SimpleButtonViewInfo
    {
        private MyCheckButton _owner;

        public MyCheckButtonViewInfo(MyCheckButton owner) : base(owner)
        {
            _owner = owner;
            // Painters are built after _owner is set, so GetButtonPainter hands the owner on.
            UpdatePainters();
        }

        protected override EditorButtonPainter GetButtonPainter()
        {
            // Each call creates a new painter with a null provider and the owner, in design mode
            // as well.
            return new MyCheckButtonSkinEditorButtonPainter(null, this._owner);
        }
    }
}
