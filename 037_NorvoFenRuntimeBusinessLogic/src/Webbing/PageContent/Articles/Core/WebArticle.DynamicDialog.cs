using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public partial class WebArticle : IDynamicDialogPartProvider
{
    IArticleStyleLike? IDynamicDialogPartProvider.ArticleStyle => GetStyle();

    /// <summary>The field values as the input dialogs read them (a copy: they store through <see cref="Values"/>).</summary>
    StringObjectDictionary IDynamicDialogPartProvider.Values
    {
        get
        {
            var values = new StringObjectDictionary();
            foreach (var pair in _fieldValues) values[pair.Key] = pair.Value;
            return values;
        }
    }

    WebArticle? IDynamicDialogPartProvider.Article => this;
}
