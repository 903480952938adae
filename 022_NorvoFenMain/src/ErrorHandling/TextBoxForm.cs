/*
 * Shows text read-only in a dialog that saves and restores its window state, with keyboard
 * shortcuts and an optional button that swaps in details text. The constructor stores the inputs
 * and applies skin styling, and the text enters the editor when the control is created. Load
 * restores the state and reveals the details button, and FormClosing saves the state. Ctrl+Q stays
 * inactive unless Initialize(true) is called.
 */
using System;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.UserInformation;

namespace NorvoFen.Main.ErrorHandling
{
    public partial class TextBoxForm : DevExpressXtraFormBase
    {
        private readonly string _text;
        private readonly int _zoomPercentage;
        private readonly Func<string>? _onNeedDetails;
        private bool _canQuit;


        /// <summary>
        /// title replaces the designer caption only when non-empty. zoomPercentage and
        /// onNeedDetails are just stored here and take effect in Load and the details button.
        /// </summary>
        public TextBoxForm(string text, string? title = null, int zoomPercentage = 0, Func<string>? onNeedDetails = null)
        {
            InitializeComponent();

            _text = text;
            _zoomPercentage = zoomPercentage;
            _onNeedDetails = onNeedDetails;

            if (!DesignModeHelper.IsDesignMode)
            {
                // Consolas is used only when installed; otherwise the designer's Segoe UI font
                // stays.
                if (FontInstalledChecker.IsFontInstalled("Consolas"))
                {
                    textTextBox.Properties.Appearance.Font = ProducerSkinManager.CreateConsolasFontTextBox();
                }

                var appearanceInfos = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
                textTextBox.ForeColor = appearanceInfos.DialogElementTextColor;
                textTextBox.BackColor = appearanceInfos.TextBoxAppearanceInfos.TextEditBackgroundColor;
            }

            if (!string.IsNullOrEmpty(title))
            {
                Text = title;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            textTextBox.Text = _text;
        }


        /// <summary>
        /// Returning true consumes the key. Ctrl+Q calls ImmediateQuitter.DoQuit only when _canQuit
        /// is set; otherwise it falls through to the base handling like every other key.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Control | Keys.C:
                    copyToClipboard();

                    return true;

                case Keys.Control | Keys.Q:
                    if (_canQuit)
                    {
                        ImmediateQuitter.DoQuit(this);
                        return true;
                    }

                    break;

            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Copies the selected text, or all the text when nothing is selected.
        /// </summary>
        private void copyToClipboard()
        {
            using (new WaitCursor(this))
            {
                System.Windows.Forms.Clipboard.SetText(string.IsNullOrEmpty(textTextBox.SelectedText)
                    ? textTextBox.Text
                    : textTextBox.SelectedText);
            }
        }

        private void TextBoxForm_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                // A positive value such as 150 is passed as SuggestZoomPercent with
                // RespectWindowRatio off. A value of 0 or less restores without a suggestion. Both
                // paths then center on the parent.
                if (_zoomPercentage > 0)
                {
                    WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this,
                        new RestoreInformation
                        {
                            SuggestZoomPercent = _zoomPercentage,
                            RespectWindowRatio = false
                        });

                    this.CenterToParent();
                }
                else
                {
                    WinFormsPersistanceHelper.RestoreState(MainHost.Instance.ApplicationLifetimeStorage, this, null);
                    this.CenterToParent();
                }

                if (_onNeedDetails != null)
                {
                    buttonOptions.Visible = true;
                }

                // Leaves no selection, with the caret at the start.
                textTextBox.SelectionStart = 0;
                textTextBox.SelectionLength = 0;
            }
        }

        private void TextBoxForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            WinFormsPersistanceHelper.SaveState(MainHost.Instance.ApplicationLifetimeStorage, this);
        }

        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {

            // Ctrl+A selects all the text.
            if (e != null && e.Control && e.KeyCode == Keys.A)
            {
                textTextBox.SelectAll();
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        private void buttonOptions_Click(object sender, EventArgs e)
        {
            // The details replace the shown text and the button is hidden, so _onNeedDetails is
            // called at most once per form.
            if (_onNeedDetails != null)
            {
                textTextBox.Text = _onNeedDetails();
                textTextBox.Focus();

                textTextBox.SelectionStart = 0;
                textTextBox.SelectionLength = 0;

                buttonOptions.Visible = false;
            }
        }

        public void Initialize(bool canQuit)
        {
            _canQuit = canQuit;
        }
    }
}
