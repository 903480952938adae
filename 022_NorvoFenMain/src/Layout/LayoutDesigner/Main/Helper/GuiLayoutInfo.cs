/*
 * Wraps a layout as an entry for the layout designer's picker. At construction it derives two
 * small overlay images, the empty-preview placeholder from the current skin, and a numeric
 * identifier. One overlay marks layouts whose minimum license needs a feature the current licence
 * lacks. The other marks user or application scope. A scope or license value outside the listed
 * cases throws.
 */
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.LicensingV17;
using NorvoFen.Main.App;
using NorvoFen.Main.Layout.LayoutDesigner.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

using Layout = NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout;

internal class GuiLayoutInfo:BaseLayoutInfo
{
    public GuiLayoutInfo(Layout? layout)
    {
        Layout=layout;
        OverlayImage=getOverlayImageSmall();
        OverlayImage2=getOverlayImageSmall2();
        NoVariantsImage=ProducerSkinManager.Instance.CurrentSkin.ExternalResources.WebsiteGenerationResourcesHolder.LayoutPreviewEmpty;
        // The hash is taken from the lower-cased folder name, so names that differ only in case
        // share an ID. string.GetHashCode is randomized per process on modern .NET, so the value
        // is not stable across runs.
        UniqueID=layout?.FolderNameIntelligent.ToLowerInvariant().GetHashCode()??0;
    }

    public Layout? Layout { get; }

    private Image? getOverlayImageSmall2()
    {
        // System and group layouts get no scope badge, while user and application layouts each get
        // their own bitmap. Any other value throws.
        Bitmap? overlayImage=Layout?.Scope switch
        {
            FolderScope.System      => null,
            FolderScope.Group       => null,
            FolderScope.User        => LayoutDesignerResources.Layout_im_User,
            FolderScope.Application => LayoutDesignerResources.Layout_im_Projekt,
            _                       => throw new ArgumentOutOfRangeException(nameof(Layout.Scope), Layout?.Scope, string.Empty),
        };

        return overlayImage;
    }

    private Image? getOverlayImageSmall()
    {
        // The small banner appears only for PortalOnly or ConciegeOnly layouts whose matching
        // feature the licence lacks. Unknown gets no banner, and any other value throws a
        // ZpMainException.
        Bitmap? overlayImage=Layout?.Configuration.MinLic switch
        {
            MinimumLayoutLicense.Unknown => null,

            MinimumLayoutLicense.PortalOnly =>
            LicenseManager.Instance.HasFeature(FeatureTypes.LayoutsVisitorPortal)
                ? null
                : LayoutDesignerResources.Banderole_Klein,

            MinimumLayoutLicense.ConciegeOnly =>
            LicenseManager.Instance.HasFeature(FeatureTypes.LayoutsConcierge)
                ? null
                : LayoutDesignerResources.Banderole_Klein,

            _ => throw new ZpMainException("mll"),
        };

        return overlayImage;
    }
}
