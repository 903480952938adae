/*
 * View info for the large text edit. It shifts the content rectangle by fixed indents and, at
 * runtime, draws the border with MySkinTextBorderPainter when its owner supplies a non-empty
 * border skin info.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Large;

public class MyLargeTextEditViewInfo : TextEditViewInfo
{
    // ReSharper disable InconsistentNaming
    internal const int MyLargeTextSideIndent = 6;
    internal const int MyLargeTextTopIndent = -2;
    // ReSharper restore InconsistentNaming

    private readonly IMyBorderSkinInfoProvider _skinInfoProvider;

    public MyLargeTextEditViewInfo(RepositoryItem item, IMyBorderSkinInfoProvider skinInfoProvider)
        : base(item)
    {
        _skinInfoProvider = skinInfoProvider;
    }

    protected override void CalcContentRect(Rectangle bounds)
    {
        // Example: bounds (0,0,200,40) become location (6,-2), width 194 and height 42, because
        // subtracting the negative top indent adds 2.
        bounds.Location = new Point(bounds.Location.X + MyLargeTextSideIndent, bounds.Location.Y + MyLargeTextTopIndent);
        bounds.Width -= MyLargeTextSideIndent;
        bounds.Height -= MyLargeTextTopIndent;
        base.CalcContentRect(bounds);
    }

    protected override BorderPainter GetDefaultSkinBorderPainter(ISkinProvider provider)
    {
        // Uses the base painter in design mode, when there is no provider, or when the info lacks
        // a normal element name.
        if (DesignModeHelper.IsDesignMode || _skinInfoProvider == null || _skinInfoProvider.BorderSkinInfo.IsEmpty())
        {
            return base.GetDefaultSkinBorderPainter(provider);
        }

        return new MySkinTextBorderPainter(provider, _skinInfoProvider);
    }
}
