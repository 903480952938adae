/*
 * Painter that MyTreeList.CreatePainter installs at runtime; its paint helper, created with the
 * same owner tree, sets each cell's text color before the default drawing. Nodes that
 * IsSelectedNode reports use the skin's selected foreground color, and all others use the normal
 * foreground color from the main form tree list appearance.
 */
using DevExpress.XtraTreeList.Painter;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal
{
    public class MyTreeListPainter : TreeListPainter
    {
        private MyTreeList _owner;

        public MyTreeListPainter(MyTreeList owner)
        {
            _owner = owner;
        }
        public override ITreeListPaintHelper CreatePaintHelper()
        {
            var eveMyTreeListPaintHelper = new MyTreeListPaintHelper(_owner);
            return eveMyTreeListPaintHelper;
        }

    }

    public class MyTreeListPaintHelper : TreeListPaintHelper
    {
        private MyTreeList _owner;

        public MyTreeListPaintHelper(MyTreeList owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// The color is set before base.DrawNodeCell, so the default drawing uses it.
        /// </summary>
        public override void DrawNodeCell(CustomDrawNodeCellEventArgs e)
        {
            e.Appearance.ForeColor = _owner.IsSelectedNode(e.Node) ?
                ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.SelectedItemForegroundColor : ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.NormalForegroundColor;
            base.DrawNodeCell(e);
        }
    }
}
