/*
 * Gallery control that, outside design mode, swaps in its own gallery and control view info.
 * Creation runs from the control's CreateGallery to MyGalleryControlGallery, which in turn builds
 * MyGalleryControlGalleryPainter and MyGalleryControlGalleryViewInfo. These painter and view-info
 * classes override nothing, so drawing and layout match the library's base classes. The dialog
 * font applied in OnCreateControl is the only visible change.
 */
using DevExpress.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Skins;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomGallery;

public class MyGalleryControl : GalleryControl
{
    /// <summary>
    /// Sets the font after base creation, so it replaces any font set in the designer.
    /// </summary>
    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        Appearance.Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
    }

    /// <summary>
    /// The design-mode checks here and in the gallery keep the designer on the stock types.
    /// </summary>
    protected override GalleryControlGallery CreateGallery()
    {
        if (DesignModeHelper.IsDesignMode) { return base.CreateGallery(); }
        return new MyGalleryControlGallery(this);
    }

    protected override DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode) { return base.CreateViewInfo(); }
        return new MyGalleryControlViewInfo(this);
    }
}

public class MyGalleryControlGallery : GalleryControlGallery
{
    /// <summary>
    /// The constructor accepts only MyGalleryControl, so this gallery cannot be attached to any
    /// other gallery control type.
    /// </summary>
    public MyGalleryControlGallery(MyGalleryControl galleryControl) : base(galleryControl) { }

    protected override DevExpress.XtraBars.Ribbon.Drawing.GalleryControlPainter CreatePainter()
    {
        if (DesignModeHelper.IsDesignMode) { return base.CreatePainter(); }
        return new MyGalleryControlGalleryPainter();
    }

    protected override BaseGalleryViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode) { return base.CreateViewInfo(); }
        return new MyGalleryControlGalleryViewInfo(this);
    }
}

public class MyGalleryControlGalleryPainter : DevExpress.XtraBars.Ribbon.Drawing.GalleryControlGalleryPainter
{
    public MyGalleryControlGalleryPainter()
    {
    }
}

public class MyGalleryControlGalleryViewInfo : GalleryControlGalleryViewInfo
{
    public MyGalleryControlGalleryViewInfo(GalleryControlGallery gallery) : base(gallery)
    {
    }
}

public class MyGalleryControlViewInfo : DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo
{
    public MyGalleryControlViewInfo(DevExpress.XtraEditors.BaseStyleControl owner) : base(owner)
    {
    }
}
