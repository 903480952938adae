namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>By what the articles of a category are ordered.</summary>
public enum SortArticleType
{
    Name = 0,

    Number = 1,
    ArticleNumber = Number,

    Price = 2,
}
