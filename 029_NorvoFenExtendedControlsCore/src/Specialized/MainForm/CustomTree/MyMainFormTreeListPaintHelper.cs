/*
 * Tree list painting for MyTreeList. Node images and expand/collapse arrows are redrawn as
 * recoloured images sized from the tree's scaled row height and placed with DPI-scaled offsets.
 * Both overrides fall back to the base DevExpress painting when the node's tree is not a
 * MyTreeList. The colour depends on whether MyTreeList reports the node as selected: selected
 * nodes use the selected-row foreground, and other nodes use a normal icon or row colour.
 */
using System.Drawing;

using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Painter;

using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

using MyColors = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager;

namespace NorvoFen.ExtendedControls.Core.Specialized.MainForm.CustomTree;

public class MyMainFormTreeListPaintHelper : TreeListPaintHelper
{
    /// <summary>
    /// Draws the node icon colorized by the current skin, depending on whether
    /// the node is selected.
    /// </summary>
    protected override void DrawNodeImageCore(CustomDrawNodeImagesEventArgs e,
        Rectangle bounds, Point location, object imageList, int imageIndex)
    {
        // The as-cast gives null when the node is null, when its tree is null, or when the tree is
        // of another type, and all three cases are handled by the base painting.
        var myTreeList = e.Node?.TreeList as MyTreeList;
        if (myTreeList == null)
        {
            base.DrawNodeImageCore(e, bounds, location, imageList, imageIndex);
            return;
        }

        // Fill the background manually when requested by the event arguments.
        if (ReflectionHelpers.GetProperty<bool>(e, "FillBackground"))
        {
            e.Appearance.FillRectangle(e.Cache, bounds);
        }

        // When the index has no image, only the background, if requested, has been drawn.
        if (!ImageCollection.IsImageListImageExists(imageList, imageIndex))
        {
            return;
        }

        var skin = MyColors.Instance.CurrentSkin;

        Color myImageColor;
        // With glyph skinning turned off, the icon always uses the normal icon colour, whatever
        // the selection.
        if (e.Node?.TreeList != null && e.Node.TreeList.OptionsView.AllowGlyphSkinning)
        {
            myImageColor = myTreeList.IsSelectedNode(e.Node)
                ? e.Node.TreeList.ViewInfo.PaintAppearance.SelectedRow.ForeColor
                : skin.DialogElementAppearanceInfos.IconNormalColor;

            // An icon coloured the same as the cell background would be invisible. In that case
            // the dialog text colour is resolved through the tree's look and feel and used
            // instead.
            if (myImageColor == e.Appearance.BackColor)
            {
                var lookAndFeel = ReflectionHelpers.GetProperty<DevExpress.LookAndFeel.UserLookAndFeel>(e.Node.TreeList, "ElementsLookAndFeel");
                myImageColor = DevExpress.LookAndFeel.LookAndFeelHelper.GetSystemColor(
                    lookAndFeel, skin.DialogElementAppearanceInfos.DialogElementTextColor);
            }
        }
        else
        {
            myImageColor = skin.DialogElementAppearanceInfos.IconNormalColor;
        }

        // This requires imageList to be an SvgImageCollection; any other type makes the cast throw
        // InvalidCastException.
        var origImage = ((SvgImageCollection)imageList)[imageIndex];
        // The height is the scaled row height minus a scaled margin of 6 above and below. For
        // example, if the margin scales to 6, a 30 px row gives an image height of 30 − 12 = 18.
        var imageSize = new Size(1000, (int)(MainPageTreeEnabler.getRowHeightScaled(myTreeList)
            - 2f * HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(myTreeList, 6f, 0f)));

        using var image = MainPageTreeImageDrawingHelper.ScaleAndSizeAndColorizeImage(
            origImage, myImageColor, imageSize, Color.Transparent,
            HighDpiFormCalculationHelper.CalculateDpiAwareSize(myTreeList, 6f, 0f),
            HighDpiFormCalculationHelper.CalculateDpiAwareSize(myTreeList, 3f, 0f));

        // The negative offsets move the image left and up from the location the framework
        // supplied.
        float xOffset = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(myTreeList, -3f, 0f);
        float yOffset = HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(myTreeList, -5f, 0f);

        var imageBounds = new PointF(location.X, location.Y);
        imageBounds.X += xOffset;
        imageBounds.Y += yOffset;

        // The coordinates are truncated to whole pixels before drawing.
        e.Cache.DrawImage(image, new Point((int)imageBounds.X, (int)imageBounds.Y));
    }


    public override void DrawOpenCloseButton(CustomDrawNodeButtonEventArgs e)
    {
        // Trees other than MyTreeList, and nodes that have no tree, are drawn by the base painter.
        var myTreeList = e.Node?.TreeList as MyTreeList;
        if (myTreeList == null)
        {
            base.DrawOpenCloseButton(e);
            return;
        }

        // This assumes the framework passes OpenCloseButtonInfoArgs as ObjectArgs; any other type
        // throws here.
        var openCloseButtonInfoArgs = (OpenCloseButtonInfoArgs)e.ObjectArgs;

        if (e.Node?.TreeList == null)
        {
            return;
        }

        var skin = MyColors.Instance.CurrentSkin;
        if (skin == null)
        {
            return;
        }

        var resHolder = skin.ExternalResources.NewWebsiteWizard2ResourcesHolder;
        // The arrow image follows the node's expanded state and comes from the current skin's
        // resource holder.
        var image = openCloseButtonInfoArgs.Opened ? resHolder.ArrowOpen : resHolder.ArrowClosed;

        // Unlike node icons, unselected arrows take the row foreground colour and are not checked
        // against the background.
        var imageColor = myTreeList.IsSelectedNode(e.Node)
            ? e.Node.TreeList.ViewInfo.PaintAppearance.SelectedRow.ForeColor
            : e.Node.TreeList.ViewInfo.PaintAppearance.Row.ForeColor;

        // Like the node icon, the arrow height is the scaled row height minus twice a scaled
        // margin, here 8.
        var imageSize = new SizeF(1000f, MainPageTreeEnabler.getRowHeightScaled(myTreeList)
            - 2f * HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(myTreeList, 8f, 0f));

        using var img = MainPageTreeImageDrawingHelper.ScaleAndSizeAndColorizeImage(
            image, imageColor, imageSize.ToSize(), Color.Transparent,
            (int)HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(myTreeList, 8f, 0f),
            (int)HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(myTreeList, 0f, 0f));

        var point = e.Bounds.Location;
        // The arrow is moved from the top-left of the button bounds upward by the scaled 7.5 and
        // horizontally by the negated scaled −2 value, with each offset truncated to an int.
        point.Offset((int)(-
                HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(myTreeList, -2f, 1f)),
                (int)(-HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(myTreeList, 7.5f, 0f)));
        e.Cache.DrawImage(img, point);
    }
}
