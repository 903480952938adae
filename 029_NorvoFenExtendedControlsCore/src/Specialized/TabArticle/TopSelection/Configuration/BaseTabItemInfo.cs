/*
 * Item data for the header: a display title and an arbitrary caller tag.
 */
namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;

public class BaseTabItemInfo
{
    public object Tag
    {
        get;
        set;
    }

    public string Title
    {
        get;
        set;
    }
}
