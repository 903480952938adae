using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

public sealed partial class PageTemplateInfo
{
    /// <summary>
    /// The style whose fields edit the settings of a page with this template. The layouts read here declare none for
    /// their templates (as pages have none, <see cref="Webbing.Pages.WebPage.ArticleStyle"/>): null.
    /// </summary>
    public IArticleStyleLike? PageStyle => null;

    /// <summary>
    /// The number of the stock picture the template choice shows for the template (1 to 4). The layouts read here
    /// name none (a template's own picture is the PNG beside it, <see cref="GetImageFilePath"/>): null.
    /// </summary>
    public int? GetStockImageNumber() => null;

    /// <summary>The template's areas as layout.json declares them ("areas"), for the layout editing of the preview.</summary>
    public JArray GetRawJsonInfos() =>
        new(AreaInfos.Select(a => new JObject
        {
            ["name"] = a.Name,
            ["uiName"] = a.UIName,
            ["maxColumns"] = a.MaxColumns,
            ["allowRssFeedFromArticles"] = a.AllowRssFeedFromArticles,
            ["validArticleStyles"] = new JArray(a.ValidArticleStyles.Cast<object>().ToArray()),
        }));
}
