/*
 * Lays out and paints the popup container editor. The text is indented from the left. Outside
 * design mode the dropdown button uses a custom skin painter, and so does the border when a
 * provider with non-empty skin info is present.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.BorderSkinning;
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;

public class MyPopupContainerEditViewInfo : PopupContainerEditViewInfo
{
    private readonly IMyBorderSkinInfoProvider? _skinInfoProvider;

    internal const int MyTextSideIndent = 4;

    public MyPopupContainerEditViewInfo(RepositoryItem item, IMyBorderSkinInfoProvider skinInfoProvider) : base(item)
    {
        _skinInfoProvider = skinInfoProvider;
    }
        
    public MyPopupContainerEditViewInfo(RepositoryItem item) : base(item) {}

    protected override Rectangle CalcMaskBoxRect(Rectangle content, ref Rectangle rect)
    {
        // Moves the content 4 pixels right and narrows it by 4, so the right edge stays put. For
        // example, X 10 with width 100 becomes X 14 with width 96.
        var location2 = content.Location;
        location2.X = content.Location.X + MyTextSideIndent;
        content.Location = location2;
            
        content.Width -= MyTextSideIndent;
        return base.CalcMaskBoxRect(content, ref rect);
    }

    protected override EditorButtonPainter CreateButtonPainter()
    {
        if (DesignModeHelper.IsDesignMode)
            return base.CreateButtonPainter();
            
        return new MyComboBoxSkinEditorButtonPainter(LookAndFeel.ActiveLookAndFeel);
    }
        
    protected override BorderPainter GetDefaultSkinBorderPainter(DevExpress.Skins.ISkinProvider provider)
    {
        // The single-argument constructor leaves the provider null, so those instances always use
        // the default border painter.
        if (DesignModeHelper.IsDesignMode || _skinInfoProvider == null || _skinInfoProvider.BorderSkinInfo.IsEmpty())
            return base.GetDefaultSkinBorderPainter(provider);
            
        return new MySkinTextBorderPainter(provider, _skinInfoProvider);
    }
}
