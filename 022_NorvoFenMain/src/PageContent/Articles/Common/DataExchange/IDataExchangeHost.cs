/*
 * Context for exchanging data between controls and an article: style, element values, page,
 * article, headline text, new flag and project. FontsChanged is the only settable member, so it is
 * the one value exchange code can write back.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.PageContent.Articles.Common.DataExchange;

public interface IDataExchangeHost
{
    IArticleStyleLike ArticleStyle { get; }
    StringObjectDictionary ElementValues { get; }
    WebPage Page { get; }
    WebArticle Article { get; }
    string HeadlineText { get; }
    bool IsNew { get; }

    WebProject Project { get; }

    bool FontsChanged { get; set; }
}
