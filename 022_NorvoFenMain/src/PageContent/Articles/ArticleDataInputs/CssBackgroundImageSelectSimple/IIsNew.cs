/*
 * A single query, CheckIsNew, that returns whether something is new.
 */
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple;

public interface IIsNew
{
    bool CheckIsNew();
}
