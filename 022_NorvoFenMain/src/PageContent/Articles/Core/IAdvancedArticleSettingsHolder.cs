/*
 * Holder of advanced article settings: the article, a show/hide-more footer button, the edit form,
 * area info, an RSS checkbox and a more-link edit. It also offers expand and collapse operations
 * and an async more dialog that returns a DialogResult.
 */
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.Articles.Core;

internal interface IAdvancedArticleSettingsHolder
{
    WebArticle Article { get; }
    MyFormFooterCheckButton ButtonShowHideMore { get; }
    ArticleEditFormBase Form { get; }
    PageTemplateAreaInfo AreaInfo { get; }
    MyCheckEdit RssCheckEdit { get; }
    MyHyperLinkEdit MoreLinkEdit { get; }

    void Expand();
    /// <summary>
    /// Unlike Collapse, this takes hasRssCheckEdit, so the initial collapse receives whether an RSS
    /// checkbox is present.
    /// </summary>
    void InitiallyCollapse(bool hasRssCheckEdit);
    void Collapse();
    Task<DialogResult> ShowMoreDialog();
}
