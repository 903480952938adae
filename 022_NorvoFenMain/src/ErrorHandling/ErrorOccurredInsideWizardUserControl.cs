using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace NorvoFen.Main.ErrorHandling
{
    /// <summary>
    /// The last page of a wizard whose work failed: the error's message, and a button that shows
    /// the full error text.
    /// </summary>
    public class ErrorOccurredInsideWizardUserControl : XtraUserControl
    {
        private readonly LabelControl _messageLabel;
        private readonly SimpleButton _detailsButton;
        private Exception _error;

        public ErrorOccurredInsideWizardUserControl()
        {
            _messageLabel = new LabelControl
            {
                Name = "messageLabel",
                Dock = DockStyle.Fill,
                AutoSizeMode = LabelAutoSizeMode.None,
                AllowHtmlString = false
            };
            _messageLabel.Appearance.Font = new Font(Font.FontFamily, Font.Size * 1.25f);
            _messageLabel.Appearance.Options.UseFont = true;

            _detailsButton = new SimpleButton
            {
                Name = "detailsButton",
                Text = "Details…",
                Dock = DockStyle.Bottom,
                Visible = false
            };
            _detailsButton.Click += detailsButton_Click;

            Controls.Add(_messageLabel);
            Controls.Add(_detailsButton);
        }

        /// <summary>
        /// Shows the error on the page.
        /// </summary>
        public void SetError(Exception error)
        {
            _error = error;
            _messageLabel.Text = "\u2716 Es ist ein Fehler aufgetreten:" + Environment.NewLine + Environment.NewLine +
                                 (error?.Message ?? string.Empty);
            _detailsButton.Visible = error != null;
        }

        private void detailsButton_Click(object sender, EventArgs e)
        {
            if (_error == null) return;

            using var form = new TextBoxForm(_error.ToString(), Properties.Resources.SR_ErrorMessage);
            form.Initialize(false);
            form.ShowDialog(this);
        }
    }
}
