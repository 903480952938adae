using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting.Rendering;

/// <summary>
/// Decides for a build whether the rewrite rules must be written: while rewriting is active, when none
/// were ever written or an address changed (a page's earlier address recorded, the switch changed) after
/// the last build that wrote them; while it is off, when rules were written once and the switch changed
/// since (they must go).
/// </summary>
public sealed class UrlRewritingRenderingGenerator
{
    private readonly WebProject _project;

    public UrlRewritingRenderingGenerator(WebProject project, WebPage? pageInfo, StoreInformation? storeInfo, Layout? layout)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        PageInfo = pageInfo;
        StoreInfo = storeInfo;
        Layout = layout;
    }

    public WebPage? PageInfo { get; }

    public StoreInformation? StoreInfo { get; }

    public Layout? Layout { get; }

    /// <summary>When the rules were last written (UTC); MinValue makes the next build write them again.</summary>
    public DateTime LatestBuildDate
    {
        get => UrlRewritingSettings.GetDate(_project, UrlRewritingSettings.LatestBuildDateSettingName);
        set => UrlRewritingSettings.SetDate(_project, UrlRewritingSettings.LatestBuildDateSettingName, value);
    }

    /// <summary>
    /// The latest change of an address or of the switch (UTC): an earlier address recorded, a page that has
    /// earlier addresses stored (its current address may have changed), the switch.
    /// </summary>
    public DateTime LastChangeDate
    {
        get
        {
            var result = UrlRewritingSettings.GetDate(_project, UrlRewritingSettings.LastChangeDateSettingName);
            foreach (var sql in new[]
                     {
                         @"SELECT MAX([CreateDate]) FROM [PageUrlRewriteInfo]",
                         @"SELECT MAX([ModifyDate]) FROM [Page] WHERE [ID] IN (SELECT [PageID] FROM [PageUrlRewriteInfo])",
                     })
            {
                var date = maxDate(sql);
                if (date > result) result = date;
            }

            return result;
        }
    }

    private DateTime maxDate(string sql)
    {
        var raw = _project.DataQuerier?.ExecuteValue(sql, null,
            new NorvoFen.Data.Caching.DataCacheInformation(@"PageUrlRewriteInfo"));
        return raw is DateTime d ? d.ToUniversalTime()
            : DateTime.TryParse(Convert.ToString(raw, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var p)
                ? p.ToUniversalTime() : DateTime.MinValue;
    }

    public bool NeedGenerateUrlRewrite
    {
        get
        {
            var everCreated = UrlRewritingSettings.GetBool(_project, UrlRewritingSettings.EverCreatedRewriteFileSettingName);
            var latest = LatestBuildDate;
            if (new UrlRewritingSettings(_project).IsActive)
            {
                return !everCreated || latest == DateTime.MinValue || LastChangeDate > latest;
            }

            return everCreated && UrlRewritingSettings.GetDate(_project, UrlRewritingSettings.LastChangeDateSettingName) > latest;
        }
    }
}
