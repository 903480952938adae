using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.Main.PageContent.Articles.Styles.Overview;

/// <summary>
/// The article styles (widgets) window: one tab with the styles that come with the layout
/// (ArticlesStylesInternalUserControl) and one with the user's own (ArticlesStylesOwnUserControl).
/// A style copied or moved in one tab is shown and selected in the other through
/// NotifyRefreshOwnTab / NotifyRefreshInternalTab.
/// </summary>
public class ArticleStylesForm : DevExpressXtraFormBase
{
    private MyXtraTabControl tabControl = null!;
    private XtraTabPage internalTabPage = null!;
    private XtraTabPage ownTabPage = null!;
    private ArticlesStylesInternalUserControl internalStylesControl = null!;
    private ArticlesStylesOwnUserControl ownStylesControl = null!;

    public ArticleStylesForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Drops the cached style data after styles were changed, so lists and the widget selection
    /// read them anew.
    /// </summary>
    public static void ClearCaches(bool sync)
    {
        ArticleStylesCacheHelper.ClearCaches(sync);
    }

    /// <summary>Fills an open styles window anew (e.g. after another project was loaded).</summary>
    public static void RefreshIfOpen()
    {
        foreach (var form in Application.OpenForms.OfType<ArticleStylesForm>().ToList())
        {
            form.fillLists();
        }
    }

    /// <summary>Shows the own styles' tab with the given style selected.</summary>
    public void NotifyRefreshOwnTab(WebArticleStyle? style)
    {
        tabControl.SelectedTabPage = ownTabPage;
        if (style == null)
        {
            ownStylesControl.InitiallyFillLists();
        }
        else
        {
            ownStylesControl.FillGridAndSelect(style);
        }
    }

    /// <summary>Shows the layout's styles' tab with the given style selected.</summary>
    public void NotifyRefreshInternalTab(WebArticleStyle? style)
    {
        tabControl.SelectedTabPage = internalTabPage;
        if (style == null)
        {
            internalStylesControl.InitiallyFillLists();
        }
        else
        {
            internalStylesControl.FillGridAndSelect(style);
        }
    }

    private void fillLists()
    {
        internalStylesControl.InitiallyFillLists();
        ownStylesControl.InitiallyFillLists();
        PerformUpdateUI(null);
    }

    private void ArticleStylesForm_Load(object? sender, EventArgs e)
    {
        try
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                fillLists();
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void InitializeComponent()
    {
        tabControl = new MyXtraTabControl();
        internalTabPage = new XtraTabPage();
        ownTabPage = new XtraTabPage();
        internalStylesControl = new ArticlesStylesInternalUserControl();
        ownStylesControl = new ArticlesStylesOwnUserControl();
        SuspendLayout();
        // 
        // internalStylesControl, ownStylesControl
        // 
        internalStylesControl.Dock = DockStyle.Fill;
        internalStylesControl.Name = "internalStylesControl";
        internalStylesControl.NeedUpdateUI += (_, _) => PerformUpdateUI(null);
        ownStylesControl.Dock = DockStyle.Fill;
        ownStylesControl.Name = "ownStylesControl";
        ownStylesControl.NeedUpdateUI += (_, _) => PerformUpdateUI(null);
        // 
        // tab pages
        // 
        internalTabPage.Controls.Add(internalStylesControl);
        internalTabPage.Name = "internalTabPage";
        internalTabPage.Padding = new Padding(8);
        internalTabPage.Text = "Mitgelieferte Widgets";
        ownTabPage.Controls.Add(ownStylesControl);
        ownTabPage.Name = "ownTabPage";
        ownTabPage.Padding = new Padding(8);
        ownTabPage.Text = "Eigene Widgets";
        // 
        // tabControl
        // 
        tabControl.Dock = DockStyle.Fill;
        tabControl.Name = "tabControl";
        tabControl.TabPages.AddRange(new[] { internalTabPage, ownTabPage });
        tabControl.SelectedTabPage = internalTabPage;
        // 
        // ArticleStylesForm
        // 
        ClientSize = new Size(900, 600);
        Controls.Add(tabControl);
        Name = "ArticleStylesForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Widgets";
        Load += ArticleStylesForm_Load;
        ResumeLayout(false);
    }
}
