/*
 * Edits an HtmlFormModel's success page URL, error page URL and form action (script) URL in a
 * modal dialog. Initialize must be called before the form is shown, because the Load handler fills
 * the script list from the article style's "_action_url_values" defaults, copies the model into
 * the controls and then refreshes the OK button state. Clicking OK writes the controls back into
 * the same model object. The combo box shows readable names (Item1 of each default) while the
 * model stores URLs (Item2), and two helpers translate between them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    public partial class FurtherFormOptionsForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Edited in place by FillControlsToItem; the caller keeps the same reference and sees the
        /// changes.
        /// </summary>
        private HtmlFormModel _model = null;
        /// <summary>
        /// Blocks re-entry into scriptComboBox_SelectedIndexChanged while that handler itself
        /// changes SelectedIndex.
        /// </summary>
        private bool _ignoreChange = false;
        /// <summary>
        /// The URL last entered through ManualFormScriptForm; it is remembered so that it can be
        /// removed before a newer one is inserted, keeping one custom entry at the top.
        /// </summary>
        private string _own = null;
        private WebArticle _article = null;

        public FurtherFormOptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run before Load, since InitiallyFillLists and FillItemToControls read _article and
        /// _model.
        /// </summary>
        public void Initialize(WebArticle article, HtmlFormModel model)
        {
            _article = article;
            _model = model;
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                var aResult = successUrlControl.GetResult();
                var bResult = errorUrlControl.GetResult();

                // OK is enabled only if both URLs are non-empty and the script text is not blank;
                // text of "  " trims to length 0 and disables it.
                this.buttonOK.Enabled = !string.IsNullOrEmpty(aResult.Url)
                                        && !string.IsNullOrEmpty(bResult.Url)
                                        && this.scriptComboBox.Text.Trim().Length > 0;
            }
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            // A set, so repeated readable names from the style defaults appear only once in the
            // list.
            var scriptList = new HashSet<string>();

            var style = (WebArticleStyle)_article.ArticleStyle;

            foreach (var i in style.GetDefaultList("_action_url_values"))
            {
                scriptList.Add(i.Item1);
            }

            // Added after the defaults so that it is the last item, which
            // scriptComboBox_SelectedIndexChanged treats as the "own script" entry.
            scriptList.Add(Resources.AddMyOwn);

            this.scriptComboBox.Properties.Items.Clear();
            foreach (var i in scriptList)
            {
                this.scriptComboBox.Properties.Items.Add(i);
            }

            // When this global attribute converts to true, the user can type a script URL;
            // otherwise the text editor is hidden and only list items can be chosen.
            bool wantEditUrl = ConvertHelper.ToBoolean(MainHost.Instance.Project.AttributeManager.GetGlobalAttribute(
                "forms_want_edit_url",
                ""));
            this.scriptComboBox.Properties.TextEditStyle = wantEditUrl ? DevExpress.XtraEditors.Controls.TextEditStyles.Standard : DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();

            // Both URL controls allow only pages and external URLs; the stored target is passed
            // through even though it cannot be edited here.
            successUrlControl.Initialize(new UrlEnterInformation()
            {
                HasNoLinkButton = false,
                CanSelectPages = true,
                CanSelectArticles = false,
                CanSelectFileAssets = false,
                CanSelectImageAssets = false,
                CanSelectLinkAssets = false,
                CanEnterExternalUrl = true,
                CanEnterLinkTarget = false,
                CanEnterNoFollow = false,
                CanEnterAdditionalQueryString = false,
                CanEnterMoreHtmlAttributes = false,

                Url = _model.SuccessPageUrl,
                Target = _model.SuccessPageUrlTarget,
            });

            errorUrlControl.Initialize(new UrlEnterInformation()
            {
                HasNoLinkButton = false,
                CanSelectPages = true,
                CanSelectArticles = false,
                CanSelectFileAssets = false,
                CanSelectImageAssets = false,
                CanSelectLinkAssets = false,
                CanEnterExternalUrl = true,
                CanEnterLinkTarget = false,
                CanEnterNoFollow = false,
                CanEnterAdditionalQueryString = false,
                CanEnterMoreHtmlAttributes = false,
                
                Url = _model.ErrorPageUrl,
                Target = _model.ErrorPageUrlTarget,
            });

            // Shows the readable name when the stored URL matches a default, or else the raw URL.
            scriptComboBox.Text = this.tryTranslateScriptUrlToUserReadableName(_model.ActionUrl);
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            var aResult = successUrlControl.GetResult();
            var bResult = errorUrlControl.GetResult();

            _model.SuccessPageUrl = aResult.Url;
            _model.SuccessPageUrlTarget = aResult.Target;

            _model.ErrorPageUrl = bResult.Url;
            _model.ErrorPageUrlTarget = bResult.Target;

            // Text that matches no readable name, such as a custom URL, is stored exactly as
            // shown.
            _model.ActionUrl = this.tryTranslateUserReadableNameToScriptUrl(scriptComboBox.Text);
        }

        /// <summary>
        /// Searches the defaults for an Item2 equal to url under EqualsNoCase and returns its
        /// Item1; if none matches, url is returned unchanged, and null or empty input is returned
        /// as is.
        /// </summary>
        private string tryTranslateScriptUrlToUserReadableName(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            var style = (WebArticleStyle)_article.ArticleStyle;

            return style.GetDefaultList("_action_url_values")
                .Where(i => url.EqualsNoCase(i.Item2))
                .Select(i => i.Item1)
                .FirstOrDefault()
                ?? url;
        }

        /// <summary>
        /// The reverse lookup: a matching Item1 yields its Item2, and anything else is returned
        /// unchanged.
        /// </summary>
        private string tryTranslateUserReadableNameToScriptUrl(string userReadableName)
        {
            if (string.IsNullOrEmpty(userReadableName))
            {
                return userReadableName;
            }

            var style = (WebArticleStyle)_article.ArticleStyle;

            return style.GetDefaultList("_action_url_values")
                .Where(i => userReadableName.EqualsNoCase(i.Item1))
                .Select(i => i.Item2)
                .FirstOrDefault()
                ?? userReadableName;
        }

        #region GUI event handlers

        /// <summary>
        /// Lists are filled before the item values so the combo already holds its items when its
        /// text is set, and PerformUpdateUI comes last so the OK state reflects the loaded values.
        /// The handler is async void, so exceptions are reported here rather than passed on.
        /// </summary>
        private async void FurtherFormOptionsForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    this.CenterToParent();

                    await this.InitiallyFillLists();
                    await this.FillItemToControls();

                    this.PerformUpdateUI(null);
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void FurtherFormOptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var before = this.DialogResult;
                // The button has already set DialogResult to OK; resetting it to None keeps the
                // modal dialog open during the await, and restoring it afterwards closes the form.
                // If FillControlsToItem throws, the result stays None and the dialog remains open.
                this.DialogResult = DialogResult.None;
                await this.FillControlsToItem();
                this.DialogResult = before;
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void scriptComboBox_EditValueChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void scriptComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI(null);

            if (!_ignoreChange)
            {
                // Example: items [A, B, own]. Choosing own and entering "x.php" gives [x.php, A,
                // B, own], and a later "y.php" replaces it with [y.php, A, B, own].
                if (this.scriptComboBox.SelectedIndex == this.scriptComboBox.Properties.Items.Count - 1)  // own
                {
                    _ignoreChange = true;

                    using (ManualFormScriptForm form = new ManualFormScriptForm())
                    {
                        form.Url = _own;

                        if (form.ShowDialog(this) == DialogResult.OK)
                        {
                            if (!string.IsNullOrEmpty(_own))
                            {
                                this.scriptComboBox.Properties.Items.Remove(_own);
                            }

                            this.scriptComboBox.Properties.Items.Insert(0, form.Url);
                            _own = form.Url;
                        }

                        // Runs whether or not the dialog was confirmed, so the selection leaves
                        // the "own" entry; after a cancel, index 0 is the earlier custom URL or
                        // the first default.
                        this.scriptComboBox.SelectedIndex = 0;
                    }

                    // Cleared only after SelectedIndex = 0, whose nested change event was
                    // therefore ignored.
                    _ignoreChange = false;
                }
            }
        }

        private void successUrlControl_ValueChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        private void errorUrlControl_ValueChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI(null);
        }

        #endregion
    }
}
