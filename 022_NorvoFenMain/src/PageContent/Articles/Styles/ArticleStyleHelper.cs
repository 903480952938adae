using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.Main.PageContent.Articles.Styles;

/// <summary>
/// Whether the program's licence allows inserting articles of a style, by the licence the style asks for
/// (<see cref="WebArticleStyle.MinLic"/>), checked as the layouts' licence is.
/// </summary>
public static class ArticleStyleHelper
{
    public static bool HasSufficientLicenseToInsertStyle(WebArticleStyle style)
    {
        if (style.MinLic == MinimumLayoutLicense.Free)
            return true;

        return style.MinLic == MinimumLayoutLicense.RequiresProLicense
            ? LicenseManager.Instance.HasFeature(FeatureTypes.ProLayoutsPermitted)
            : LicenseManager.Instance.HasFeature(FeatureTypes.BasicLayoutsPermitted);
    }
}
