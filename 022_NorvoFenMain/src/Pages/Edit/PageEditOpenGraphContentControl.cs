/*
 * Edits the Open Graph title, description and image of the page held by the owning PageEditForm.
 * FillItemToControls reads the page's values through OpenGraphHelper into the three editors and
 * keeps a snapshot of them. FillControlsToItem writes the edited values back, but only once the
 * control has been shown, and compares them with the snapshot to record whether anything changed.
 * NotifyAfterOKClick uses that record to ask the main shell to re-run its SEO check. Initialize
 * must come before the fill calls, since both reach the page only through _owner.
 */
using System;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Pages.Counting;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeGui.ExtendedControls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Pages.Edit
{
    public partial class PageEditOpenGraphContentControl : DevExpressXtraUserControlBase
    {
        PageEditForm _owner;

        /// <summary>
        /// Set the first time the control becomes visible and never cleared. While it is false,
        /// FillControlsToItem writes nothing back to the page.
        /// </summary>
        bool _everVisible;
        /// <summary>
        /// Cleared at the start of each write-back, set by checkSetMod, and read by
        /// NotifyAfterOKClick.
        /// </summary>
        bool _didChangeSomething;

        /// <summary>
        /// The values as loaded by the last FillItemToControls; FillControlsToItem compares the
        /// edited values against them.
        /// </summary>
        NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph.OpenGraphValuesModel _initialValues;

        public PageEditOpenGraphContentControl()
        {
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
                return;
        }

        public void Initialize(PageEditForm owner)
        {
            _owner = owner;
        }

        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                // The reset button clears all three fields, so it is shown only while at least one
                // field holds something. An image value that is not a string counts as empty here.
                buttonReset.Visible =
                    !string.IsNullOrEmpty(titleComboBox.Text) ||
                    !string.IsNullOrEmpty(descriptionTextBox.Text) ||
                    !string.IsNullOrEmpty(imageControl.ControlValue as string);
            }
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            // The values are read twice: this copy stays as the comparison baseline, and the
            // second copy fills the editors.
            _initialValues = new OpenGraphHelper(MainHost.Instance.Project).GetValues(_owner?.PageToEdit);
            OpenGraphValuesModel curValues = new OpenGraphHelper(MainHost.Instance.Project).GetValues(_owner?.PageToEdit);

            titleComboBox.Text = curValues.Title ?? string.Empty;
            descriptionTextBox.Text = curValues.Description ?? string.Empty;
            imageControl.ControlValue = curValues.ImageOid;
            imageControl.OwnsImage = curValues.OwnsImage;

            PerformUpdateUI();
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (_everVisible)
            {
                _didChangeSomething = false;

                // Text is trimmed before comparing. For example, an initial title "abc" and a box
                // holding "abc " give "abc", which counts as unchanged. A null initial value
                // against an empty box counts as a change and stores "".
                OpenGraphValuesModel values = new OpenGraphValuesModel
                {
                    Title = checkSetMod(_initialValues?.Title, titleComboBox.Text.Trim()),
                    Description = checkSetMod(_initialValues?.Description, descriptionTextBox.Text.Trim()),
                    ImageOid = checkSetMod(_initialValues?.ImageOid, imageControl.ControlValue as string)
                };

                WebPage wp = _owner?.PageToEdit;

                if (wp is not null)
                    new OpenGraphHelper(MainHost.Instance.Project).SetValues(values, wp);
            }
        }

        /// <summary>
        /// Always returns the new value; when both values are null it returns default(T). As a side
        /// effect it sets _didChangeSomething when exactly one value is null or when the two are
        /// not Equal.
        /// </summary>
        private T checkSetMod<T>(T cur, T nev)
        {
            if (cur == null && nev == null)
                return default(T);

            if (cur == null || nev == null)
            {
                _didChangeSomething = true;
                return nev;
            }

            if (!cur.Equals(nev))
                _didChangeSomething = true;

            return nev;
        }

        public void NotifyLoad()
        {
        }

        public void NotifyAfterOKClick(bool didNotify)
        {
            // The SEO check is re-run only when the last save changed a value. If the main form is
            // missing, nothing happens.
            if (_didChangeSomething)
            {
                var mf = MainHost.Instance?.ApplicationContext?.MainForm;
                
                if (mf is MainShellForm mf2)
                {
                    // The message is posted on the UI thread without blocking the caller. The task
                    // it returns is discarded.
                    mf2.InvokeNonBlockingOnUiThread(() =>
                    {
                        _ = mf2.PostMessageToInnerIFrame("rerunSeoCheck", new { context = "PageOpenGraphProperties" });
                    });
                }
            }
        }

        public void NotifyNameChanged(string name)
        {
        }

        private void PageEditOpenGraphContentControl_Load(object sender, EventArgs e)
        {
        }

        private void PageEditOpenGraphContentControl_VisibleChanged(object sender, EventArgs e)
        {
            // Only a change to visible sets the flag. Hiding the control later does not clear it.
            if (Visible)
            {
                _everVisible = true;
            }
        }

        /// <summary>
        /// The cleared values reach the page only when FillControlsToItem next runs.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            titleComboBox.Text = string.Empty;
            descriptionTextBox.Text = string.Empty;
            imageControl.ControlValue = null;

            PerformUpdateUI();
        }

        /// <summary>
        /// Each edit refreshes the UI, so the reset button's visibility tracks the current field
        /// contents.
        /// </summary>
        private void titleComboBox_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void descriptionTextBox_EditValueChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void imageControl_EditControlValueChanged(object sender, EditControlValueChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void imageControl_NeedUpdateUI(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void extendedHtmlLabel2_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // The intro label's link is handed to the shared special-link handler instead of being
            // opened here.
            FieldCreationImplHtmlAnnotation.CheckHandleSpecialLink(e.Link);
        }
    }
}
