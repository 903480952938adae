/*
 * View info for MyButtonEdit. It reports every button state recalculation to the owning editor and
 * shifts the text area 4 pixels to the right. Outside design mode it paints buttons with
 * MyButtonEditSkinEditorButtonPainter. It uses MySkinTextBorderPainter for borders when the
 * provider's border skin info is not empty. The one-argument constructor leaves the provider null,
 * so that instance keeps the base border painter.
 */
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit
{
    public class MyButtonEditViewInfo : ButtonEditViewInfo
    {
        private readonly IMyBorderSkinInfoProvider _skinInfoProvider;
        private const int MyTextSideIndent = 4;

        public MyButtonEditViewInfo(RepositoryItem item, IMyBorderSkinInfoProvider skinInfoProvider) : base(item)
        {
            _skinInfoProvider = skinInfoProvider;
        }

        public MyButtonEditViewInfo(RepositoryItem item) : base(item)
        {
        }

        protected override bool CalcButtonState(EditorButtonObjectInfoArgs info, int index)
        {
            // The state is read before and after the base call because the base updates info.State
            // in place. The editor is notified on every call, even when the state is unchanged,
            // but only when OwnerEdit is a MyButtonEdit.
            var oldState = info.State;
            var result = base.CalcButtonState(info, index);
            var newState = info.State;

            var editor = OwnerEdit as MyButtonEdit;
            if (editor != null)
            {
                editor.NotifyAboutButtonStateChange(new EditorButtonStateChangedEventArgs(info, oldState, newState, index));
            }

            return result;
        }

        protected override System.Drawing.Rectangle CalcMaskBoxRect(System.Drawing.Rectangle content, ref System.Drawing.Rectangle rect)
        {
            // Example: content at X 10 with width 200 becomes X 14 with width 196. The text starts
            // 4 pixels further right while the right edge stays where it was.
            var myContentPoint = content.Location;
            myContentPoint.X = content.Location.X + MyTextSideIndent;

            content.Location = myContentPoint;
            content.Width -= MyTextSideIndent;

            var result = base.CalcMaskBoxRect(content, ref rect);
            return result;
        }

        protected override EditorButtonPainter CreateButtonPainter()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return base.CreateButtonPainter();
            }

            // A new painter with color enabled is created on each call, using the active look and
            // feel as its skin provider.
            return new MyButtonEditSkinEditorButtonPainter(this.LookAndFeel.ActiveLookAndFeel, true);
        }

        protected override BorderPainter GetDefaultSkinBorderPainter(DevExpress.Skins.ISkinProvider provider)
        {
            if (DesignModeHelper.IsDesignMode || _skinInfoProvider == null || _skinInfoProvider.BorderSkinInfo.IsEmpty())
            {
                return base.GetDefaultSkinBorderPainter(provider);
            }
            else
            {
                return new MySkinTextBorderPainter(provider, _skinInfoProvider);
            }
        }
    }
}
