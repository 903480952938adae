namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

/// <summary>Whether a field of a form article is complete enough to be written into the page.</summary>
public static class HtmlFormElementValidator
{
    public static bool IsValid(HtmlFormElementModel? element)
    {
        if (element == null) return false;

        switch (element.Type)
        {
            case HtmlFormElementType.Divider:
                return true;
            case HtmlFormElementType.Description:
                return !string.IsNullOrWhiteSpace(element.Value);
            case HtmlFormElementType.ListBox:
            case HtmlFormElementType.RadioButtons:
            case HtmlFormElementType.Checkboxes:
                return !string.IsNullOrWhiteSpace(element.Name) && !string.IsNullOrWhiteSpace(element.Value);
            default:
                return !string.IsNullOrWhiteSpace(element.Name);
        }
    }
}
