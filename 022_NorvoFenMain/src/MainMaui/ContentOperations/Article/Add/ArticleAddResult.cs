/*
 * Holds what an add operation produced: containers, articles, and the imported image and file
 * assets.
 */
using System.Collections.Generic;
using System.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Add;

internal sealed class ArticleAddResult
{
    public WebContainer[] Containers { get; set; }
    public WebArticle[] Articles { get; set; }
    public WebImageAsset[] Images { get; set; }
    public WebFileAsset[] Files { get; set; }

    /// <summary>
    /// Fills only Articles, using an empty array for a null sequence; the other arrays stay null.
    /// </summary>
    public static ArticleAddResult Create(IEnumerable<WebArticle>? result)
    {
        return new ArticleAddResult { Articles = result?.ToArray() ?? [] };
    }
}
