using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

/// <summary>
/// Whether the licence the program runs with allows inserting an article group. The program that
/// knows the licence sets <see cref="LicenseChecker"/>; without it only groups that need no licence
/// (<see cref="MinimumLayoutLicense.Free"/>) are allowed.
/// </summary>
public static class ArticleGroupHelper
{
    public static Func<MinimumLayoutLicense, bool>? LicenseChecker { get; set; }

    public static bool HasSufficientLicenseToInsertArticleGroup(ArticleGroup articleGroup)
    {
        if (articleGroup == null) throw new ArgumentNullException(nameof(articleGroup));
        return articleGroup.RequiredFeature == MinimumLayoutLicense.Free || LicenseChecker?.Invoke(articleGroup.RequiredFeature) == true;
    }
}
