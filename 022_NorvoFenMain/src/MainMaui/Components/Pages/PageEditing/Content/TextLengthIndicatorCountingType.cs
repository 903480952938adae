/*
 * Which text the length indicator counts: the page title or the meta description.
 */
namespace NorvoFen.Main.Pages.UI.PageEditing.Content;

public enum TextLengthIndicatorCountingType
{
    Title,
    MetaDescription
}
