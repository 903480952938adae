using System;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace NorvoFen.Main.WebAccess
{
    /// <summary>
    /// Asks for the credentials of the proxy server through which the program reaches the web
    /// (the system's proxy is used; user name, password and domain are entered here).
    /// </summary>
    public class ConfigureWebServiceProxyServerForm : DevExpressXtraFormBase
    {
        private readonly TextBox userNameTextBox = new() { Dock = DockStyle.Fill };
        private readonly TextBox passwordTextBox = new() { Dock = DockStyle.Fill, UseSystemPasswordChar = true };
        private readonly TextBox domainTextBox = new() { Dock = DockStyle.Fill };
        private readonly Button buttonOK = new() { Text = "OK", DialogResult = DialogResult.OK, AutoSize = true };
        private readonly Button buttonCancel = new() { Text = "Abbrechen", DialogResult = DialogResult.Cancel, AutoSize = true };

        public ConfigureWebServiceProxyServerForm()
        {
            Text = "Proxyserver";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 190);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;

            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 5, Padding = new Padding(10) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = "Die Verbindung ins Internet läuft über den Proxyserver des Systems. Geben Sie die Anmeldedaten des Proxyservers ein.", AutoSize = true, MaximumSize = new Size(390, 0) }, 0, 0);
            table.SetColumnSpan(table.GetControlFromPosition(0, 0), 2);
            table.Controls.Add(new Label { Text = "Benutzername:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(userNameTextBox, 1, 1);
            table.Controls.Add(new Label { Text = "Kennwort:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 2);
            table.Controls.Add(passwordTextBox, 1, 2);
            table.Controls.Add(new Label { Text = "Domäne:", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 3);
            table.Controls.Add(domainTextBox, 1, 3);
            var buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.Add(buttonCancel);
            buttons.Controls.Add(buttonOK);
            table.Controls.Add(buttons, 0, 4);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
        }

        /// <summary>
        /// Shown on its own (not as a page of another dialog).
        /// </summary>
        public bool IsStandalone { get; set; }

        /// <summary>
        /// Centers the dialog on its owner when shown.
        /// </summary>
        public bool CanCenterToParent
        {
            get => StartPosition == FormStartPosition.CenterParent;
            set => StartPosition = value ? FormStartPosition.CenterParent : FormStartPosition.WindowsDefaultLocation;
        }

        public void SetProxySettings(IWebProxy webProxy)
        {
            var credentials = webProxy?.Credentials as NetworkCredential;
            userNameTextBox.Text = credentials?.UserName ?? string.Empty;
            passwordTextBox.Text = credentials?.Password ?? string.Empty;
            domainTextBox.Text = credentials?.Domain ?? string.Empty;
        }

        /// <summary>
        /// The system's proxy with the entered credentials (none when the user name is empty).
        /// </summary>
        public IWebProxy GetWebProxy()
        {
            var proxy = WebRequest.GetSystemWebProxy();
            proxy.Credentials = string.IsNullOrWhiteSpace(userNameTextBox.Text)
                ? CredentialCache.DefaultCredentials
                : new NetworkCredential(userNameTextBox.Text.Trim(), passwordTextBox.Text, domainTextBox.Text.Trim());
            return proxy;
        }
    }
}
