/*
 * Edits the settings effect, seconds per image and autoplay, and raises MoreClick when the "Mehr"
 * link is opened. The owner calls Initialize with an article, and the effect list is filled from
 * that article's style the first time Effect is read or written. The seconds-per-image field and
 * its label are shown only while autoplay is checked; Load and each autoplay change request a UI
 * update that reapplies this in DoUpdateUI.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.ImageAlbum;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader
{
    public partial class MoreInformationControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Source of the style for the effect list; while it is null, ensureEffects adds no items.
        /// </summary>
        private WebArticle _article = null;

        public MoreInformationControl()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                buttonMoreOptions.ForeColor = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
                // Removes the designer's "Slide in" placeholder, so ensureEffects finds an empty
                // list and fills it from the article style.
                effectComboBox.Properties.Items.Clear();
                effectComboBox.Text = string.Empty;
            }
        }

        protected override System.Windows.Forms.Padding DefaultMargin
        {
            get { return new System.Windows.Forms.Padding(0, 0, 0, 0); }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MyHyperLinkEdit MoreLinkEdit
        {
            get { return buttonMoreOptions; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DurationInSeconds
        {
            // The spin edit allows whole numbers from 1 to 3600, so the cast drops no fraction; in
            // design mode this returns 0.
            get { return DesignModeHelper.IsDesignMode ? 0 : (int)durationPerImageSpinEdit.Value; }
            set { if (!DesignModeHelper.IsDesignMode) durationPerImageSpinEdit.Value = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Effect
        {
            get
            {
                if (DesignModeHelper.IsDesignMode) return null;
                // Fills the list first, so the selected pair is read from the style's entries
                // rather than an empty list.
                ensureEffects();
                return effectComboBox.ReadSelectedPairValue();
            }
            set
            {
                if (DesignModeHelper.IsDesignMode) return;
                ensureEffects();
                effectComboBox.SelectByPairValue(value);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AutoPlay
        {
            get { return !DesignModeHelper.IsDesignMode && autoplayCheckEdit.Checked; }
            set { if (!DesignModeHelper.IsDesignMode) autoplayCheckEdit.Checked = value; }
        }

        public void Initialize(WebArticle article)
        {
            _article = article;
        }

        private void ensureEffects()
        {
            // An empty list is the only trigger. If the first call comes before Initialize,
            // nothing is added, and a later call after Initialize fills the list.
            if (effectComboBox.Properties.Items.Count > 0) return;
            var style = (WebArticleStyle)_article?.ArticleStyle;
            effectComboBox.Properties.Items.Clear();
            // Clears any leftover text and selection, so no stale value shows before the style's
            // items are added.
            effectComboBox.SelectedText = null;
            effectComboBox.SelectedItem = null;
            effectComboBox.SelectedIndex = -1;
            if (style != null)
            {
                // Each item is a value pair; Effect reads and selects by the pair's value.
                foreach (var tuple in StyleDefaultHelper.GetDefaultList(style, "_effect_values"))
                    effectComboBox.Properties.Items.Add(tuple);
            }
        }

        public event EventHandler MoreClick;

        private void buttonMoreOptions_OpenLink(object sender, OpenLinkEventArgs e)
        {
            // Reading the event into a local first means a subscriber removed at this moment
            // cannot leave a null handler to call.
            var handler = MoreClick;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
                // Marked handled only when a subscriber ran; otherwise the editor's own link
                // handling proceeds.
                e.Handled = true;
            }
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            base.DoUpdateUI(information);
            // Example: with autoplay unchecked, both the duration spin edit and its "Sekunden pro
            // Bild" label are hidden.
            durationPerImageSpinEdit.Visible = myLabelControl1.Visible = autoplayCheckEdit.Checked;
        }

        private void autoplayCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Reapplies the visibility rule each time autoplay is toggled.
            PerformUpdateUI(null);
        }

        private void MoreInformationControl_Load(object sender, EventArgs e)
        {
            // Applies the visibility rule once on load, because the designer leaves both controls
            // visible.
            PerformUpdateUI(null);
        }
    }
}
