/*
 * A DevExpress button edit that, once created at runtime, adds one glyph button showing the
 * current skin's link icon. Clicking a button opens a modal link form seeded with the stored URL,
 * target and no-follow values. Accepting the dialog replaces the stored result, and the Changed
 * event fires after every click.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;

namespace NorvoFen.Main.Project.Configuration {
    [System.ComponentModel.Designer(typeof(ExtendedControls.Core.Skinning.CustomTextEdit.MySingleLineInputCustomerDesigner))]
    public class ExtraMenuLinkSelectButtonEdit : MyButtonEdit {
        #region Helper Properties and Events
        /// <summary>
        /// Starts as a new instance rather than null, so the first click can read Url, Target and
        /// NoFollow directly.
        /// </summary>
        public UrlEnterResult UrlInfo { get; private set; } = new UrlEnterResult();
        #endregion
        protected override void OnCreateControl() {
            base.OnCreateControl();
            // The button is added outside design mode and only while the editor has no buttons, so
            // a second call does not add another.
            if (!DesignModeHelper.IsDesignMode && Properties.Buttons.Count <= 0) {
                RepositoryItemButtonEdit repositoryItemButtonEdit = Properties;
                EditorButton button = new EditorButton(ButtonPredefines.Glyph) {
                    Enabled = true,
                    Visible = true
                };
                button.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)ProducerSkinManager.Instance.CurrentSkin.ExternalResources.ExtraMenuLinkResourcesHolder.Link;
                repositoryItemButtonEdit.Buttons.Add(button);
            }
        }
        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo) {
            base.OnClickButton(buttonInfo);
            using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.SelectInsertUrlHyperLinkForm linkGuiInput = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.SelectInsertUrlHyperLinkForm();
            linkGuiInput.Initialize(new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link.UrlEnterInformation() {
                Url = UrlInfo.Url,
                Target = UrlInfo.Target,
                NoFollow = UrlInfo.NoFollow,
                ReturnSameWindowAsTargetSelf = true,
                HasNoLinkButton = true
            });
            if (linkGuiInput.ShowDialog(this) == DialogResult.OK) {
                UrlInfo = linkGuiInput.GetResult();
            }
            // Raised even when the dialog is cancelled, so handlers cannot assume UrlInfo changed.
            Changed?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler Changed;
    }
}
