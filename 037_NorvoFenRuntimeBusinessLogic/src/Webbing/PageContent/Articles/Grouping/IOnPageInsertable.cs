namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

/// <summary>Something the user inserts into an area of a page (an article group).</summary>
public interface IOnPageInsertable
{
    /// <summary>True when the area accepts it: no allowed areas named, or the area among them.</summary>
    bool IsAllowedForArea(string areaName);
}
