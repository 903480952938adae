/*
 * Connects a form's advanced article settings to the article's RSS flag and wires up the form's
 * shortcuts and the show/hide button. Connect does all the wiring once: two shortcuts and the
 * "more" link each start the more-settings dialog without awaiting it. The toggle button flips
 * between Expand and Collapse, and the form's OK click writes the RSS checkbox back to the
 * article. At connect time, the RSS checkbox is set up before its value is loaded, because the
 * load step reads whether the checkbox is enabled.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ZetaAsync;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;

namespace NorvoFen.Main.PageContent.Articles.Core;

internal sealed class InlineAdvancedArticleSettingsController
{
    /// <summary>
    /// Assigned once in Connect and null before that, which is why the private helpers start with
    /// null checks.
    /// </summary>
    private IAdvancedArticleSettingsHolder? _articleSettingsHolder;
    private bool _connected;
    /// <summary>
    /// When true, the next button click expands the section.
    /// </summary>
    private bool _isCollapsed;

    public void Connect(IAdvancedArticleSettingsHolder articleSettingsHolder)
    {
        // Repeated calls do nothing, so handlers are never attached twice and the first holder is
        // kept.
        if (_connected)
            return;
        _connected = true;

        _articleSettingsHolder = articleSettingsHolder ?? throw new ArgumentNullException(nameof(articleSettingsHolder));

        FormKeyHandler.AttachKeyHandler(_articleSettingsHolder.Form, Keys.Control | Keys.Shift | Keys.C, () =>
        {
            // The dialog is started fire-and-forget, so the key handler returns without waiting
            // for the dialog to close.
            AsyncHelper.RunSyncFireAndForgetSimple(async () =>
            {
                await _articleSettingsHolder.ShowMoreDialog();
            });
        });

        FormKeyHandler.AttachKeyHandler(_articleSettingsHolder.Form, Keys.Control | Keys.M, () =>
        {
            AsyncHelper.RunSyncFireAndForgetSimple(async () =>
            {
                await _articleSettingsHolder.ShowMoreDialog();
            });
        });

        _articleSettingsHolder.MoreLinkEdit.OpenLink += (_, args) =>
        {
            args.Handled = true;
            AsyncHelper.RunSyncFireAndForgetSimple(async () =>
            {
                await _articleSettingsHolder.ShowMoreDialog();
            });
        };

        _articleSettingsHolder.ButtonShowHideMore.Click += (a, b) =>
        {
            // For example, after the initial collapse _isCollapsed is true, so the first click
            // calls Expand and the flag becomes false.
            if (_isCollapsed)
            {
                _articleSettingsHolder.Expand();
            }
            else
            {
                _articleSettingsHolder.Collapse();
            }

            _isCollapsed = !_isCollapsed;
        };

        _articleSettingsHolder.Form.Load += (a, b) =>
        {
        };

        _articleSettingsHolder.Form.OKClick += (a, b) => { fillControlsToItem(); };

        // Order matters: initiallyFillLists sets Enabled first, and fillItemToControls uses
        // Enabled to decide whether a new article starts checked.
        initiallyFillLists();
        fillItemToControls();

        // The argument is true unless project-wide RSS generation is Disabled.
        _articleSettingsHolder.InitiallyCollapse(MainHost.Instance.Project.SettingsGeneral.RssGenerationOption !=
                                                 ProjectRssGenerationOption.Disabled);
        // The flag is set to true so that the first button click expands the section.
        _isCollapsed = true;
        _articleSettingsHolder.Form.Shown += (a, b) =>
        {
            WebArticleStyle? style = _articleSettingsHolder.Article?.GetStyle();
            if (style is { ShowGlobalFields: true })
            {
                // A simulated click goes through the toggle handler, so the section expands and
                // the flag stays in step.
                _articleSettingsHolder.ButtonShowHideMore.PerformClick();
            }
        };
    }

    private void fillItemToControls()
    {
        if (_articleSettingsHolder?.RssCheckEdit == null)
            return;
        // A new, empty article takes its default from the inherited page attribute, unless RSS is
        // disabled for it; an existing one keeps its stored flag.
        if (_articleSettingsHolder.Article is { IsEmpty: true })
        {
            string s = _articleSettingsHolder.Article.Page?.GetInheritedAttributeValue("rss_article_default_checked");
            // For example, an attribute value of "true" gives a checked box only if the box is
            // enabled; a disabled box stays unchecked.
            _articleSettingsHolder.RssCheckEdit.Checked = _articleSettingsHolder.RssCheckEdit.Enabled &&
                                                          Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(s);
        }
        else
        {
            // A null Article also lands here and leaves the box unchecked.
            _articleSettingsHolder.RssCheckEdit.Checked = _articleSettingsHolder.Article is { RssFlag: true };
        }
    }

    private void fillControlsToItem()
    {
        // The flag is written only when both the checkbox and the article exist; otherwise OK
        // changes nothing.
        if (_articleSettingsHolder?.RssCheckEdit is { } articleRssCheckEdit &&
            _articleSettingsHolder.Article is { } article)
        {
            article.RssFlag = articleRssCheckEdit.Checked;
        }
    }

    private void initiallyFillLists()
    {
        if (_articleSettingsHolder?.RssCheckEdit == null)
            return;

        // A null AreaInfo is treated as allowing RSS.
        if (_articleSettingsHolder.AreaInfo == null || _articleSettingsHolder.AreaInfo.AllowRssFeedFromArticles)
        {
            string s = _articleSettingsHolder.Article?.Page?.GetInheritedAttributeValue("rss_allow");
            // A missing or empty rss_allow attribute counts as allowed.
            if (string.IsNullOrEmpty(s) || Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToBoolean(s))
            {
                switch (MainHost.Instance.Project.SettingsGeneral.RssGenerationOption)
                {
                    case ProjectRssGenerationOption.Disabled:
                        _articleSettingsHolder.RssCheckEdit.Enabled = false;
                        _articleSettingsHolder.RssCheckEdit.Checked = false;
                        _articleSettingsHolder.RssCheckEdit.Text =
                            Resources.SR_ArticleEditForm_InitiallyFillLists_RSSGenerationIsDisabled;
                        break;
                    case ProjectRssGenerationOption.IncludeByDefault:
                        // Both default options leave Checked alone, so fillItemToControls sets it;
                        // only the label text differs.
                        _articleSettingsHolder.RssCheckEdit.Enabled = true;
                        _articleSettingsHolder.RssCheckEdit.Text =
                            Resources.SR_ArticleEditForm_InitiallyFillLists_DoNotIncludeInRSSFeed;
                        break;
                    case ProjectRssGenerationOption.ExcludeByDefault:
                        _articleSettingsHolder.RssCheckEdit.Enabled = true;
                        _articleSettingsHolder.RssCheckEdit.Text =
                            Resources.SR_ArticleEditForm_InitiallyFillLists_DoIncludeInRSSFeed;
                        break;
                    default:
                        // Any other option value throws, and the exception leaves Connect before
                        // the values are loaded.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                // This branch is reached when the page's inherited rss_allow is false; its message
                // differs from the area-level one below.
                _articleSettingsHolder.RssCheckEdit.Enabled = false;
                _articleSettingsHolder.RssCheckEdit.Checked = false;
                _articleSettingsHolder.RssCheckEdit.Text =
                    Resources.SR_ArticleEditForm_InitiallyFillLists_RSSGenerationIsDisabled3;
            }
        }
        else
        {
            _articleSettingsHolder.RssCheckEdit.Enabled = false;
            _articleSettingsHolder.RssCheckEdit.Checked = false;
            _articleSettingsHolder.RssCheckEdit.Text =
                Resources.SR_ArticleEditForm_InitiallyFillLists_RSSGenerationIsDisabled2;
        }
    }
}
