/*
 * Form-level services for dialog parts: the owner control, a height-adjust flag, headline text, a
 * read-write FontsChanged flag, and a preview update request.
 */
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Main;

public interface IDynamicDialogPartOwnerForm
{
    Control OwnerControl { get; }
    bool CanAdjustControlHeight { get; }
    string HeadlineText { get; }
    bool FontsChanged { get; set; }

    void NotifyNeedUpdatePreview();
}
